/*
 * The materials that MaterialTypeObject gives an object; ContactSoundManager has a clip for each.
 */

public enum MaterialType
{
	Wood,
	Metal,
	Stone
}

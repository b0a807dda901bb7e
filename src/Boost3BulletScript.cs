/*
 * The colour booster's strike. GameEngine.InvokeMagicBoosterAt(3) spawns one on every cube of the
 * chosen colour in the window and sets TargetCube; after the hammer's frames on that cube it
 * destroys it the way the hammer does.
 */
public class Boost3BulletScript : Boost2BulletScript {
}

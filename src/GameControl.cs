/*
 * The traffic's shared settings: the lanes and heights where PlayerCar_Script places the pooled
 * cars and trucks, how far a placed car drives before it changes lane, how far the player gets
 * ahead of a car before it goes back to the pool, and the name of the player object.
 */
public class GameControl
{
	public static float TruckPosRight = 6.79f;
	public static float TruckPosLeft = -1.2f;
	public static float TruckPosCenter = 2.5f;
	public static float CarPosRight = 6.79f;
	public static float CarPosLeft = -1.2f;
	public static float CarPosCenter = 2.5f;
	public static float TruckPosY = 0f;
	public static float CarPosY = 0f;
	public static float distanceToCover = 30f;
	public static float destroyAfterDistance = 20f;
	public static string PlayerCar = "Fatguy-on-harley_animated-FBX 1";
}

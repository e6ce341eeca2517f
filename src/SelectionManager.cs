/// <summary>
/// The player's choices, left by the selection screen that comes before the game scene.
/// </summary>
public class SelectionManager
{
    public static int SELECTED_WEATHER;
    public static int SELECTED_ENVIRNMENT;
    public static int SELECTED_TRAIN;
    public static int SELECTED_CART;
}

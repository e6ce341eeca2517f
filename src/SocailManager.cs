/// <summary>
/// The saved sound setting: 0 off, 1 on.
/// </summary>
public class SocailManager
{
    public static int SOUND = 1;
}

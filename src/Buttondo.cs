/// <summary>
/// Which of chapter 2's two buttons are held, set by OnButton.
/// </summary>
public class Buttondo
{
    public static bool doleft;
    public static bool doright;
}

/// <summary>
/// Equipment card to open: UIGameDieOver records the slot (0..5) of the current hero's equipment that
/// was just completed.
/// </summary>
public class UICard
{
    public static int openId = -1;

    public static void setOpenId(int id)
    {
        openId = id;
    }
}

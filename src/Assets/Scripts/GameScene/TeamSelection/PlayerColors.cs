/// <summary>
/// Holds the Shirts enum: Sub, Spare and GK.
/// </summary>
public static class PlayerColors
{
    public enum Shirts
    {
        Sub,
        Spare,
        GK
    }
}

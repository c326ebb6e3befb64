/// <summary>
/// Wraps an int in a class so that holders share one value.
/// </summary>
public class RefInt
{
    public int i;

    public RefInt(int value)
    {
        this.i = value;
    }
}

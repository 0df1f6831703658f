/// <summary>
/// Pairs a numeric ID with a name; PlayerThree and Title reference it.
/// </summary>
public class Taste 
{
    public int ID;
    public string name;
}

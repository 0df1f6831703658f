/// <summary>
/// Pairs a numeric ID with a name; Food and PlayerThree both reference it.
/// </summary>
public class King_of_Food
{
    public int ID;
    public string name;
}

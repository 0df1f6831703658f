/// <summary>
/// Pairs a numeric ID with a description string and has no behaviour.
/// </summary>
public class Reward 
{
    public int ID;
    public string description;
}

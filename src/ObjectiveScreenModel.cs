/// <summary>
/// What the objective screen shows for a level.
/// </summary>
public class ObjectiveScreenModel
{
    public string objectiveTxt;
    public int coins;
    public int rewardXP;
}

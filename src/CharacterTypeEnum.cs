/// <summary>
/// The kinds of level character; the scenes use POLICE, CIVILIAN and ENEMY.
/// </summary>
public enum CharacterTypeEnum
{
    POLICE,
    CIVILIAN,
    CIVILIANMALE,
    ENEMY
}

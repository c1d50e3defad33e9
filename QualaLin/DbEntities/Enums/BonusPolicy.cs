/*
 * Bonus payment modes; zero means bonus payment is inactive.
 */
namespace QualaLin.DbEntities.Enums
{
    public enum BonusPolicy
    {
        NotActive = 0,
        ByPercent = 1,
        ByEach100Rub = 2
    }
}

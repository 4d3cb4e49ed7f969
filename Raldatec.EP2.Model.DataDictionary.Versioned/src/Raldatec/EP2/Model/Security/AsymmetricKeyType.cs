/*
 * The values are numbered 1 to 6, so the default value 0 matches no member.
 */
namespace Raldatec.EP2.Model.Security
{
    public enum AsymmetricKeyType
    {
        Fe = 1,
        Coi = 2,
        MiSubm = 3,
        SiInit = 4,
        MiRec = 5,
        SiConfig = 6
    }
}

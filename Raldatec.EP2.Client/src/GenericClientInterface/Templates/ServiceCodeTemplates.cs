/*
 * Named service-code constants for message templates. Going by the names, the first digit marks
 * international (1, 2) or national (5, 6), with ICC forms at 2 and 6. The last digit is 0 for PIN
 * required and 1 for no PIN requirements.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    public static class ServiceCodeTemplates
    {
        public const short InternationalIcc_Normal_NoRestricationsPinRequired = 200;

        public const short InternationalIcc_Normal_NoRestricationsNoPinRequirements = 201;

        public const short International_Normal_NoRestricationsPinRequired = 100;

        public const short International_Normal_NoRestricationsNoPinRequirements = 101;

        public const short National_Normal_NoRestricationsPinRequired = 500;

        public const short National_Normal_NoRestricationsNoPinRequirements = 501;

        public const short NationalIcc_Normal_NoRestricationsPinRequired = 600;

        public const short NationalIcc_Normal_NoRestricationsNoPinRequirements = 601;
    }
}

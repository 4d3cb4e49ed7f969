// Names that older call sites in the versioned model use without an import.
// "Deviation" and "DeviationFlags" are the Deviations enum; "Enums" is the attribute enums namespace (Ep2ConditionCode, Direction, ...).
global using Deviation = Raldatec.EP2.Model.Common.Deviations;
global using DeviationFlags = Raldatec.EP2.Model.Common.Deviations;
global using Enums = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

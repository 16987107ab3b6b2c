/// <summary>
/// Staff roles; Max equals 7, the number of roles listed before it, and None comes after it.
/// </summary>
public enum StaffType
{
    Manager,
    AssistantManager,
    Coach,
    Physiotherapist,
    AcademyManager,
    Scout,
    CommercialManager,
    Max,
    None
}

/// <summary>
/// Kinds of club building work: stadium, seating, facilities, training ground, academy.
/// </summary>
public enum ConstructionType
{
    stadium,
    seating,
    facilities,
    trainingGround,
    academy
}

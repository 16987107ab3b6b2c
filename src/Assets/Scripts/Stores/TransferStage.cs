/// <summary>
/// Stages of a transfer entry, from searching to awaiting deletion.
/// </summary>
public enum TransferStage
{
    Searching,
    ApplicantsFound,
    OfferMade,
    AwaitingDeletion
}

/// <summary>
/// Empty marker interface that gives implementers no members to provide.
/// </summary>
public interface IListData
{
}

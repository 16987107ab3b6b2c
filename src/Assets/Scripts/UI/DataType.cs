/// <summary>
/// Declares one data type value, User.
/// </summary>
public enum DataType
{
    User
}

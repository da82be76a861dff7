namespace StaticData
{
    /// <summary>
    /// Loads each row type's table when first asked and serves its rows by id.
    /// </summary>
    public class StaticDataVisitor
    {
    }
}

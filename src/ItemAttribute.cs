/// <summary>
/// A serializable pair of an attribute name and an integer value, with no behaviour.
/// </summary>
[System.Serializable]
public class ItemAttribute
{
    public string attributeName;
    public int attributeValue;
}

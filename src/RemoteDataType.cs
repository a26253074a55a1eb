/// <summary>
/// One remote setting: its key, its kind, and the values read for it (a string setting is split on
/// commas).
/// </summary>
[System.Serializable]
public class RemoteDataType
{
    public string Key;

    public bool isString;

    public bool isInt;

    public string[] value;
}

namespace ElneNo
{
    /// <summary>
    /// Avatar bones of the right side of the body, by index into the avatar skeleton.
    /// </summary>
    public enum BonesR
    {
        Foot = 21,
    }

    /// <summary>
    /// Avatar bones of the left side of the body, by index into the avatar skeleton.
    /// </summary>
    public enum BonesL
    {
        Foot = 23,
    }
}

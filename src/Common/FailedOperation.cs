namespace Common
{
    /// <summary>
    /// What CheckRight does when the signed-in user lacks the right.
    /// </summary>
    public enum FailedOperation
    {
        Redirect,
        Close,
        PageView,
        Forbidden,
        Alert,
        ThrowException
    }
}

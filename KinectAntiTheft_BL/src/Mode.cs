namespace KinectAntiTheft_BL
{
    /// <summary>
    /// Whether the sign-in screen logs in an existing account or registers a new one.
    /// </summary>
    public enum Mode
    {
        Login,
        Register
    }
}

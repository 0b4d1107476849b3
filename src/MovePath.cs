/// <summary>
/// Four path shapes, Linear and three parabolic ones, valued 0 to 3.
/// </summary>
public enum MovePath
{
    Linear,
    Perabolic,
    Perabolic2,
    Perabolic3
}

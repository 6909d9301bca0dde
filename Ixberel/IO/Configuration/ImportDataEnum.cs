namespace Ixberel.IO.Configuration
{
  /// <summary>
  /// File formats that device data is imported from.
  /// </summary>
  public enum ImportDataEnum
  {
    cur,
  }
}

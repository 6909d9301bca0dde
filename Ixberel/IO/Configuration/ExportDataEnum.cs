namespace Ixberel.IO.Configuration
{
  /// <summary>
  /// File formats that device data is exported to.
  /// </summary>
  public enum ExportDataEnum
  {
    csv,
  }
}

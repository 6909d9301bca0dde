namespace Ixberel.IO.Configuration
{
  /// <summary>
  /// Ciphers that Crypto can use.
  /// </summary>
  public enum CryptoTypes
  {
    TripleDES,
  }
}

using System;
using System.Security.Cryptography;
using System.Text;

namespace Ixberel.IO.Configuration
{
  /// <summary>
  /// Encrypts text into base64 and back. The cipher's key is the MD5 hash of the key given, so a
  /// key of any length can be used.
  /// </summary>
  public class Crypto
  {
    private CryptoTypes _type;

    public Crypto(CryptoTypes type)
    {
      _type = type;
    }

    public String Encrypt(String text, byte[] key)
    {
      using (SymmetricAlgorithm algorithm = CreateAlgorithm(key))
      using (ICryptoTransform transform = algorithm.CreateEncryptor())
      {
        byte[] data = Encoding.UTF8.GetBytes(text);
        return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
      }
    }

    /// <summary>
    /// Throws when the text is no base64 or was not encrypted with this key.
    /// </summary>
    public String Decrypt(String text, byte[] key)
    {
      using (SymmetricAlgorithm algorithm = CreateAlgorithm(key))
      using (ICryptoTransform transform = algorithm.CreateDecryptor())
      {
        byte[] data = Convert.FromBase64String(text);
        return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
      }
    }

    private SymmetricAlgorithm CreateAlgorithm(byte[] key)
    {
      SymmetricAlgorithm algorithm;
      switch (_type)
      {
        case CryptoTypes.TripleDES:
          algorithm = TripleDES.Create();
          break;
        default:
          throw new NotSupportedException(_type.ToString());
      }
      using (MD5 md5 = MD5.Create())
      {
        algorithm.Key = md5.ComputeHash(key);
      }
      algorithm.IV = new byte[algorithm.BlockSize / 8];
      return algorithm;
    }
  }
}

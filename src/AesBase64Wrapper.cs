using System;
using System.Text;
using System.Security.Cryptography;

namespace delme
{
    // Aes + Base64Wrapper Class encapsulates the AES Alogrith and Wraps additional Base64 layer with it.
    public class AesBase64Wrapper
    {
        // Encrypts plaintext using AES 128bit key and a Chain Block Cipher and returns a base64 encoded string
        public static String encrypt(String raw)
        {
            String encStr = EncryptAndEncode(raw);
            // The random 32-hex-character GUID makes the outer ciphertext differ on every call,
            // even for the same input. decrypt relies on the marker text that follows it.
            StringBuilder sb = new StringBuilder("aq$12" + Guid.NewGuid().ToString().Replace("-", "") + "QAdqq+aS+"); // 1st Encrypt Wrapper
            sb.Append(encStr);
            return EncryptAndEncode(sb.ToString());   // 2nd Encrypt Wrapper
        }

        private static String EncryptAndEncode(String raw)
        {
            using (RijndaelManaged csp = new RijndaelManaged())
            {
                ICryptoTransform e = GetCryptoTransform(csp, true);
                byte[] inputBuffer = Encoding.UTF8.GetBytes(raw);
                byte[] output = e.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
                return Convert.ToBase64String(output);
            }
        }

        private static String DecodeAndDecrypt(String encrypted)
        {
            using (RijndaelManaged csp = new RijndaelManaged())
            {
                ICryptoTransform d = GetCryptoTransform(csp, false);
                byte[] output = Convert.FromBase64String(encrypted);
                byte[] decryptedOutput = d.TransformFinalBlock(output, 0, output.Length);
                return Encoding.UTF8.GetString(decryptedOutput);
            }
        }

        // Decrypts a Base64 encrypted AES encrypted String
        public static String decrypt(String raw)
        {
            String tmpStr = DecodeAndDecrypt(raw);
            String[] tmpAr = tmpStr.Split(new String[] { "QAdqq+aS+" }, StringSplitOptions.None); // Grabbing the encrypted portion
            // Index 1 is the text after the first marker. If the marker is missing this throws
            // IndexOutOfRangeException.
            return DecodeAndDecrypt(tmpAr[1]);
        }

        private static String IV = "IV_PLACEHOLDER16";
        private static String PASSWORD = "PASSWORD_PLACEHOLDER";
        private static String SALT = "SALT_PLACEHOLDER";


        private static ICryptoTransform GetCryptoTransform(RijndaelManaged csp, Boolean encrypting)
        {
            csp.Mode = CipherMode.CBC;
            csp.Padding = PaddingMode.PKCS7;

            // The same password, salt and 96 iterations give the same key on every call, so
            // encrypt and decrypt match.
            var pdb = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(PASSWORD), Encoding.UTF8.GetBytes(SALT), 96);

            var key = pdb.GetBytes(16);

            //require AES 128bit Key length 
            csp.IV = Encoding.UTF8.GetBytes(IV);
            csp.Key = key;

            return encrypting ? csp.CreateEncryptor() : csp.CreateDecryptor();
        }

        public AesBase64Wrapper()
        {
        }
    }
}

/*
 * Keeps a table of named credentials (name, description, user name, password, domain) that is
 * loaded from and saved to an XML file in the working directory. Construction builds the table's
 * columns and reads the file if it exists. Add stores a row with the password run through Encrypt
 * with hashing on. Persist writes every row back, and GetRow and GetCredentials read the table.
 * Decrypt reverses Encrypt only when given the same hashing flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace TerminalServerUtility.DAL
{
    public class CredentialHelper
    {
        #region Var
        private const string XML_file = "Data.tsa";
        /// <summary>
        /// Static, so every instance shares one table. Each new instance's Init replaces it and
        /// reloads from the file, which drops rows that were added but not persisted.
        /// </summary>
        private static DataTable dt;
        #endregion

        #region Constructor
        public CredentialHelper()
        {
            this.Init();
        }
        #endregion

        #region Init
        public void Init()
        {
            dt = new DataTable("Credential");
            
            // Name
            DataColumn Name = new DataColumn("Name", typeof(String));
            // Description
            DataColumn Description = new DataColumn("Description", typeof(String));
            // UserName
            DataColumn UserName = new DataColumn("UserName", typeof(String));
            // Password
            DataColumn Password = new DataColumn("Password", typeof(String));
            // Domain
            DataColumn Domain = new DataColumn("Domain", typeof(String));

            dt.Columns.AddRange(new DataColumn[] {Name, Description, UserName, Password, Domain});

            // The columns must exist before ReadXml so the file's rows map onto them. The relative
            // path resolves against the current working directory, and a missing file leaves the
            // table empty.
            if (File.Exists(XML_file)) dt.ReadXml(XML_file);
        }

        public void Add(string Name, string Description, string UserName, string Password, string Domain)
        {
            // Names are not checked for uniqueness, so a repeated name adds a second row, and
            // GetRow then returns null for that name. The stored password is Base64 ciphertext,
            // not the plain text.
            dt.Rows.Add(new object[] { Name, Description, UserName, Encrypt(Password, true), Domain});
        }

        public void Persist()
        {
            // Overwrites the whole file with every row currently in the shared table.
            dt.WriteXml(XML_file);
        }

        /// <summary>
        /// Get Credentials
        /// </summary>
        /// <returns>DataView</returns>
        public DataView GetCredentials()
        {
            // A live view over the shared table, so later Add calls show up in it until Init
            // replaces the table.
            return dt.DefaultView;
        }
        #endregion

        #region Select
        public DataRow GetRow(string Name)
        {
            // Single quotes are doubled so the name stays one string literal in the filter; for
            // example, O'Neil becomes Name = 'O''Neil'. A null name is turned into an empty string
            // and matches rows whose Name is empty.
            DataRow[] row = dt.Select("Name = '" + (Name ?? string.Empty).Replace("'", "''") + "'");
            // No match and more than one match both give null.
            if (row.Length == 1) return row[0]; else return null;
        }
        #endregion

        #region Crypto

        public string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            // A null input throws here, before any key is derived.
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

            String key = "ENCRYPTION_KEY_PLACEHOLDER";

            // decoding key
            if (useHashing)
            {
                // With hashing, MD5 gives 16 bytes, a length TripleDES accepts as a key. Without
                // hashing, the raw UTF-8 bytes of the key must themselves be 16 or 24 bytes long,
                // or setting Key throws.
                using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
                {
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
            }
            else
            {
                keyArray = UTF8Encoding.UTF8.GetBytes(key);
            }
            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                // PKCS7 pads up to the next 8-byte block and always adds at least one byte. A
                // 5-byte password gives 8 bytes of ciphertext and 12 Base64 characters; an 8-byte
                // one gives 16 bytes and 24 characters.
                tdes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform cTransform = tdes.CreateEncryptor())
                {
                    byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                    tdes.Clear();
                    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
                }
            }
        }

        public string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            // Input that is not valid Base64 throws FormatException here.
            byte[] toDecryptArray = Convert.FromBase64String(cipherString);
            String key = "ENCRYPTION_KEY_PLACEHOLDER";

            // decoding key
            if (useHashing)
            {
                // useHashing must match the flag used when encrypting (Add uses true). Otherwise a
                // different key is derived, and the final block usually throws
                // CryptographicException on the padding.
                using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
                {
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
            }
            else
            {
                keyArray = UTF8Encoding.UTF8.GetBytes(key);
            }

            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform cTransform = tdes.CreateDecryptor())
                {
                    byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                    tdes.Clear();
                    // The bytes are read back as UTF-8, the same encoding Encrypt used on the way
                    // in.
                    return UTF8Encoding.UTF8.GetString(resultArray);
                }
            }
        }
        #endregion
    }
}

/*
 * Generates and reads 16-character license keys, printed as four dash-separated groups of four. A
 * key holds a 7-character payload: six base-36 characters taken from a random number, a host ID,
 * or an ID plus a date, followed by one feature-code character. The payload is followed by 9 check
 * characters picked from the MD5 hex digest of the payload. All 16 characters are then reordered
 * by m_arrDigitLocations. Reading a key undoes the reorder with GetIndex, hashes the payload
 * again, compares the check characters and then maps the seventh payload character to an
 * enumFeature.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Globalization;

namespace Keysight.Wfe.Common
{
    public class LicenseKeyManager :ILicenseKeyManager
    {
        //Positions in the MD5 string that make up the verification part of the key.
        private int[] m_arrMD5Locations = new int[9] { 14, 31, 3, 29, 11, 17, 22, 26, 7 };

        //Order in which the key digits are scrambled.
        private int[] m_arrDigitLocations = new int[16] { 11, 13, 4, 8, 2, 7, 15, 10, 12, 0, 6, 14, 5, 9, 1, 3 };
        /// <summary>
        /// One-character feature codes. Each is written as the seventh payload character and
        /// compared by both feature readers; the distributor code also selects the payload layout
        /// that carries a date.
        /// </summary>
        private const string m_strCode34830 = "J";
        private const string m_strCode34832 = "X";
        private const string m_strCode33503 = "Y";

        /// <summary>
        /// Source of the random IDs drawn by GenerateKey; it is shared by every call on the single
        /// instance.
        /// </summary>
        private RandomNumberGenerator m_random = RandomNumberGenerator.Create();

        private const string m_strCode33503_Distributor = "D";

        private static LicenseKeyManager m_oLKMInstance;

        private LicenseKeyManager()
        {
        }

        /// <summary>
        /// Created on first read and returned on every later read; the private constructor makes
        /// this the only way to get an instance.
        /// </summary>
        public static ILicenseKeyManager Instance
        {
            get
            {
                if (m_oLKMInstance == null)
                {
                    m_oLKMInstance = new LicenseKeyManager();
                }
                return m_oLKMInstance;
            }
        }
        /// <summary>
        /// A function to generate license key for normal instrument.
        /// </summary>
        /// <param name="feature">
        /// The instrument model.
        /// </param>
        /// <returns>
        /// The key generated.
        /// </returns>
        public string GenerateKey(enumFeature feature)
        {
            bool bIsKeyGood = false;
            char[] tmpKey = null;
            string strID = null;
            int nRandom = 0;

            int nTrytimes = 0;
            while (!bIsKeyGood)
            {
                // Any value below 2,000,000,000 is under 36^6 = 2,176,782,336, so DecToBase36
                // gives at most six digits and pads shorter results, which keeps the payload at
                // seven characters once the code is added.
                nRandom = NextRandom(2000000000);
                strID = DecToBase36(nRandom);
                tmpKey = GenerateKey2(feature, strID);
                // Both the random ID and the MD5 check characters can contain 0 or 1, so a new ID
                // is drawn until the whole key avoids 0, O, 1 and I.
                bIsKeyGood = IsKeyGood(tmpKey);
                nTrytimes++;
                // After 100000 attempts the loop stops and the last key is formatted as it is.
                if (nTrytimes == 100000) break;
            }

            StringBuilder sb = new StringBuilder(20);
            for (int i = 0; i < 16; i++)
            {
                sb.Append(tmpKey[i]);
                // A dash follows characters 4, 8 and 12, which gives the 19-character length the
                // readers require.
                if ((i + 1) % 4 == 0 && i != 15) sb.Append('-');
            }

            return sb.ToString();
        }
        /// <summary>
        /// A function to generate license key for specified host connected.
        /// </summary>
        /// <param name="feature">
        /// Model of the instrument.
        /// </param>
        /// <param name="strHostID">
        /// Host connected.
        /// </param>
        /// <returns>
        /// A string of license key.
        /// </returns>
        public string GenerateKey(enumFeature feature, string strHostID)
        {
            string origin = null;
            char[] tmpKey = null;
            //Shift the first 6 digits of strHostID by 2.
            origin = strHostID.Substring(0, 6);
            // A shift of 2 wraps around the 36-character alphabet, so 'Y' becomes '0' and 'Z'
            // becomes '1'. A character outside the uppercase alphabet has index -1 and becomes
            // '1'. A host ID shorter than six characters makes Substring throw.
            origin = ShiftString(origin, 2);

            //Shift each character until it is not a confusable one.
            StringBuilder str = new StringBuilder(6);
            foreach (char ch in origin)
            {
                // Continuing the 'Y' example, '0' and '1' are each rejected and moved on one step,
                // so '2' is kept.
                char ch0 = ch;
                while (!IsKeyGood(ch0)) ch0 = ShiftString(ch0.ToString(), 1)[0];
                str.Append(ch0);
            }

            // Only the sixth ID character changes between attempts. If no good key appears within
            // 36 attempts, the last generated key is used as it is.
            for (int i = 0; i < 36; i++)
            {
                tmpKey = GenerateKey2(feature, str.ToString());

                //Check if the generated key is good.
                if (false == IsKeyGood(tmpKey))
                {
                    //At most 36 shifts of the last character are tried.
                    char ch = str[5];
                    // The range 5, 1 limits the replacement to the last character, even when the
                    // same character also appears earlier in the ID.
                    str.Replace(ch, ShiftString(ch.ToString(), 1)[0], 5, 1);
                }
                else break;
            }

            StringBuilder sb = new StringBuilder(20);
            for (int i = 0; i < 16; i++)
            {
                sb.Append(tmpKey[i]);
                if ((i + 1) % 4 == 0 && i != 15) sb.Append('-');
            }

            return sb.ToString();
        }
        /// <summary>
        /// Returns the issue date stored in a distributor key. It returns DateTime.MinValue when
        /// the check characters do not match, and throws when the length is not 19 or the key
        /// carries a different feature code.
        /// </summary>
        public DateTime GetDateFromKey(string strKey)
        {
            DateTime time = DateTime.MinValue;
            const char chDash = '-';
            // The length is checked before dashes are removed, and dash positions are not checked.
            if (strKey.Length != 4 * 4 + 3)
            {
                throw new System.Exception("License Key is invalid");
            }
            strKey = strKey.Replace(chDash.ToString(), "");

            StringBuilder sbDate = new StringBuilder(7);
            int index = -1;
            for (int i = 0; i < 7; i++)
            {
                // GetIndex finds where payload position i was moved. For i = 0 the value 0 sits at
                // index 9 of m_arrDigitLocations, so the first payload character is read from key
                // position 9.
                index = GetIndex(m_arrDigitLocations, i);
                sbDate.Append(strKey[index]);
            }
            StringBuilder sbKeyVeriy = new StringBuilder(9);

            index = -1;
            for (int i = 0; i < 9; i++)
            {
                // Positions 7 to 15 of the unscrambled key hold the check characters, in
                // m_arrMD5Locations order.
                index = GetIndex(m_arrDigitLocations, i + 7);
                sbKeyVeriy.Append(strKey[index]);
            }

            //now we get parts of the key.(sbDate,sbKeyVeriy)
            string strMd5 = Md5Encode(sbDate.ToString());
            StringBuilder sbKeyVeriy1 = new StringBuilder(9);
            int nVal = -1;
            for (int i = 0; i < 9; i++)
            {
                nVal = m_arrMD5Locations[i];
                sbKeyVeriy1.Append(strMd5[nVal]);
            }

            if (sbKeyVeriy1.ToString() == sbKeyVeriy.ToString())
            {
                string strFeature = sbDate[6].ToString();
                switch (strFeature)
                {
                    case m_strCode33503_Distributor:
                        {
                            string strBase36 = "";
                            // Payload characters 2 to 5 hold the four base-36 date digits written
                            // by GenerateKey2; characters 0 and 1 are the kept end of the ID.
                            for (int i = 2; i < 6; i++)
                            {
                                strBase36 += sbDate[i].ToString();
                            }
                            // When the key was made, int.Parse dropped the leading zero of a day
                            // below 10. Zeros are added back to reach six digits before the text
                            // is parsed as ddMMyy.
                            string s = Base36ToDec(strBase36).ToString();
                            while (s.Length < 6) s = "0" + s;
                            time = ExtractDateFromString(s);
                        }
                        break;
                    default:
                        throw new System.Exception("This key is not for distributor!");
                }
            }
            return time;
        }
        /// <summary>
        /// Uses the same decoding as GetDateFromKey, but every failure (wrong length, unmatched
        /// check characters or an unknown code) gives eInvalid instead of an exception.
        /// </summary>
        public enumFeature GetFeatureFromKey(string strKey)
        {
            if (strKey.Length != 4 * 4 + 3)
            {
                return enumFeature.eInvalid;
            }
            const char chDash = '-';
            strKey = strKey.Replace(chDash.ToString(), "");

            StringBuilder sbDate = new StringBuilder(7);
            int index = -1;
            for (int i = 0; i < 7; i++)
            {
                index = GetIndex(m_arrDigitLocations, i);
                sbDate.Append(strKey[index]);
            }
            StringBuilder sbKeyVeriy = new StringBuilder(9);

            index = -1;
            for (int i = 0; i < 9; i++)
            {
                index = GetIndex(m_arrDigitLocations, i + 7);
                sbKeyVeriy.Append(strKey[index]);
            }

            //now we get parts of the key.(sbDate,sbKeyVeriy)
            string strMd5 = Md5Encode(sbDate.ToString());
            StringBuilder sbKeyVeriy1 = new StringBuilder(9);
            int nVal = -1;
            for (int i = 0; i < 9; i++)
            {
                nVal = m_arrMD5Locations[i];
                sbKeyVeriy1.Append(strMd5[nVal]);
            }
            enumFeature feature = enumFeature.eInvalid;
            if (sbKeyVeriy1.ToString() == sbKeyVeriy.ToString())
            {
                string strFeature = sbDate[6].ToString();
                switch (strFeature)
                {
                    case m_strCode34830:
                        feature = enumFeature.eFeature34830A;
                        break;
                    case m_strCode34832:
                        feature = enumFeature.eFeature34832A;
                        break;
                    case m_strCode33503:
                        feature = enumFeature.eFeature33503A;
                        break;
                    case m_strCode33503_Distributor:
                        feature = enumFeature.eFeature33503A_Distributor;
                        break;
                }
            }
            return feature;
        }

        public enumFeature GetFeatureFromKeyFast(string strKey)
        {
            // Index 12 of the dashed key is position 10 once the two dashes before it are removed,
            // and m_arrDigitLocations[10] is 6, the payload position of the feature code. Only
            // that character is read; the check characters are not compared, and a string shorter
            // than 13 characters throws.
            string keySeg7 = strKey[12].ToString();

            enumFeature feature = enumFeature.eInvalid;
            if (m_strCode34830 == keySeg7)
            {
                feature = enumFeature.eFeature34830A;
            }
            else if (m_strCode34832 == keySeg7)
            {
                feature = enumFeature.eFeature34832A;
            }

            if (m_strCode33503 == keySeg7)
            {
                feature = enumFeature.eFeature33503A;
            }
            else if (string.Equals(m_strCode33503_Distributor, keySeg7))
            {
                feature = enumFeature.eFeature33503A_Distributor;
            }

            return feature;
        }

        /// <summary>
        /// Four random bytes read as an unsigned value and reduced modulo maxValue give a result
        /// from 0 to maxValue - 1, which fits in int for any positive maxValue.
        /// </summary>
        private int NextRandom(int maxValue)
        {
            byte[] bytes = new byte[4];
            m_random.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
        }

        /// <summary>
        /// Used one character at a time by the host-ID path when it adjusts ID characters.
        /// </summary>
        private bool IsKeyGood(char ch)
        {
            bool bRet = true;
            //Here we exclude some confused character:("I","0")
            if (ch == '0' || ch == 'O' || ch == '1' || ch == 'I')
            {
                bRet = false;
            }
            return bRet;
        }

        private bool IsKeyGood(string strKey)
        {
            bool bRet = true;
            //Here we exclude some confused character:("I","0")
            if (strKey.Contains("O") || strKey.Contains("0") || strKey.Contains("1") || strKey.Contains("I"))
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Used on whole 16-character keys by both generators; it stops at the first rejected
        /// character.
        /// </summary>
        private bool IsKeyGood(char[] arrKey)
        {
            bool bRet = true;
            //Here we exclude some confused character:("I","0")
            foreach (char ch in arrKey)
            {
                if (ch == '0' || ch == 'O' || ch == '1' || ch == 'I')
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// The invariant culture keeps the six characters as ASCII digits with no separators, so
        /// int.Parse in GenerateKey2 accepts them.
        /// </summary>
        private string CreateDateString()
        {
            DateTime time = DateTime.Today;
            string str = time.ToString("ddMMyy", CultureInfo.InvariantCulture);
            return str;
        }
        /// <summary>
        /// ParseExact throws FormatException for text that is not a valid day in ddMMyy form.
        /// </summary>
        private DateTime ExtractDateFromString(string str)
        {
            DateTime d = DateTime.ParseExact(str, "ddMMyy", CultureInfo.InvariantCulture);
            return d;
        }

        /// <summary>
        /// Builds the scrambled key digits from the id string and the feature code.
        /// </summary>
        /// <param name="feature">
        /// enumFeature enumeration.
        /// </param>
        /// <param name="str">
        /// The id string in base 36.
        /// </param>
        /// <returns>
        /// The 16 key characters, without the '-' separators.
        /// </returns>
        private char[] GenerateKey2(enumFeature feature, string str)
        {
            // Other features append their code to the six-character ID; only the distributor case
            // reshapes the ID.
            switch (feature)
            {
                case enumFeature.eFeature34830A:
                    str += m_strCode34830;
                    break;
                case enumFeature.eFeature34832A:
                    str += m_strCode34832;
                    break;
                case enumFeature.eFeature33503A:
                    str += m_strCode33503;
                    break;
                case enumFeature.eFeature33503A_Distributor:
                    {
                        // A six-digit decimal is below 1,000,000, which is under 36^4 = 1,679,616,
                        // so the date needs at most four base-36 digits. DecToBase36 pads to six,
                        // so Remove(0, 2) drops two padding zeros. Remove(0, 4) keeps the ID's
                        // last two characters, so the ID "ABCDEF" gives "EF", then four date
                        // digits, then the code.
                        string tstr = DecToBase36(int.Parse(CreateDateString()));
                        string tstr2 = str.Remove(0, 4) + tstr.Remove(0, 2);
                        str = tstr2 + m_strCode33503_Distributor;
                    }
                    break;
                default:
                    throw new System.Exception("Parameter " + feature.ToString() + " is invalid");
            }

            //step 2.
            // encode the id string plus feature code using md5 algorithm.
            char[] arrKey = new char[16];

            for (int i = 0; i < 7; i++)
            {
                arrKey[i] = str[i];
            }
            // The hash covers all seven payload characters, so changing any one of them changes
            // the expected check characters.
            string strMd5 = Md5Encode(str);
            int val = -1;
            for (int i = 0; i < 9; i++)
            {
                val = m_arrMD5Locations[i];
                arrKey[i + 7] = strMd5[val];
            }

            char[] arrTmpKey = new char[16];
            val = -1;
            // Output position i takes unscrambled character m_arrDigitLocations[i]; for example,
            // position 9 takes character 0. The readers invert this mapping with GetIndex.
            for (int i = 0; i < 16; i++)
            {
                val = m_arrDigitLocations[i];
                arrTmpKey[i] = arrKey[val];
            }
            return arrTmpKey;
        }
        /// <summary>
        /// Negative shifts are made positive, so a shift always moves forward; for example, 'A'
        /// with a shift of 2 becomes 'C'.
        /// </summary>
        private string ShiftString(string strHostID, int shiftNum)
        {
            StringBuilder sbRet = new StringBuilder(10);
            string str36 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int nIndex = -1;
            shiftNum = Math.Abs(shiftNum);
            for (int i = 0; i < strHostID.Length; i++)
            {
                nIndex = str36.IndexOf(strHostID[i]);
                nIndex += shiftNum;
                nIndex = nIndex % 36;
                sbRet.Append(str36[nIndex]);
            }
            return sbRet.ToString();
        }
        /// <summary>
        /// Linear search that returns the first index holding nVal, or -1. m_arrDigitLocations
        /// holds each of 0 to 15 exactly once, so lookups for 0 to 15 always succeed.
        /// </summary>
        private int GetIndex(int[] arr, int nVal)
        {
            int i = 0;
            for (i = 0; i < arr.Length; i++)
            {
                if (arr[i] == nVal)
                {
                    break;
                }
            }
            if (i == arr.Length)
            {
                i = -1;
            }
            return i;
        }

        /// <summary>
        /// The base 36 digits are "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".
        /// </summary>
        private string DecToBase36(int nDecNum)
        {
            // Zero or a negative value skips the loop and gives "000000"; for example, 36 gives
            // "10", which is padded to "000010".
            string retStr = "";
            char[] base36 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            while (nDecNum > 0)
            {
                retStr = base36[nDecNum % 36] + retStr;
                nDecNum = nDecNum / 36;
            }

            while (retStr.Length < 6) retStr = "0" + retStr;

            return retStr;
        }

        /// <summary>
        /// Lower case is accepted through ToUpper; for example, "ZZ" gives 35*36 + 35 = 1295. A
        /// character outside the alphabet counts as -1.
        /// </summary>
        private int Base36ToDec(string strB36)
        {
            const string strBase = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            strB36 = strB36.ToUpper();
            char[] str = strB36.ToCharArray();
            Array.Reverse(str);
            int nRetVal = 0;
            for (int i = 0; i < strB36.Length; i++)
            {
                int k = strBase.IndexOf(str[i]);
                nRetVal += k * ((int)Math.Pow(36, i));
            }
            return nRetVal;
        }

        /// <summary>
        /// BitConverter gives uppercase hex pairs joined by dashes. Removing the dashes leaves 32
        /// characters, so every position in m_arrMD5Locations, which are all below 32, exists.
        /// </summary>
        private string Md5Encode(string str)
        {
            MD5 m = new MD5CryptoServiceProvider();
            byte[] srcBytes = System.Text.Encoding.Default.GetBytes(str);
            byte[] hashValue = m.ComputeHash(srcBytes);

            string md5Str = BitConverter.ToString(hashValue);
            md5Str = md5Str.Replace("-", "");
            return md5Str;
        }

    }
}

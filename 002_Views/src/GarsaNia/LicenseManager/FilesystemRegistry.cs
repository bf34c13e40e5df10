/*
 * Holds five string fields in memory and serializes them through ISerializable under keys from
 * gj.cig. Read, ReadBinary, ReadDate, Write and DeleteKey pick a field by testing whether the key
 * name starts with one of those same gj.cig strings. Write keeps strings as given, turns byte
 * arrays into Base64 and a DateTime into day, month and year joined by a separator. ReadBinary
 * Base64-decodes the chosen field, and ReadBase64 decodes once more on top of that.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace GarsaNia.LicenseManager
{
    [Serializable]
    internal class FilesystemRegistry : ISerializable
    {
        private string _status;
        private string _license;
        private string _hash;
        private string _expireDate;
        private string _FMRTEVersion;


        internal String Status
        {
            get => _status; set => _status = value;
        }
        internal String License
        {
            get => _license; set => _license = value;
        }
        internal String Hash
        {
            get => _hash; set => _hash = value;
        }

        internal String ExpireDate
        {
            get { return _expireDate; }
            set { _expireDate = value; }
        }

        internal String FMRTEVersion
        {
            get { return _FMRTEVersion; }
            set { _FMRTEVersion = value; }
        }

        /// <summary>
        /// The keys written here are the same gj.cig values used as prefixes by the keyed methods,
        /// one per property.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(gj.cig(-748028057), Status);
            info.AddValue(gj.cig(-748028054), License);
            info.AddValue(gj.cig(-748028008), Hash);
            info.AddValue(gj.cig(-748028019), ExpireDate);
            info.AddValue(gj.cig(-748027972), FMRTEVersion);
        }

        /// <summary>
        /// Only a key starting with the Hash prefix yields a value; any other key returns null.
        /// </summary>
        internal string Read(String param)
        {
            object returnValue;
            if (param.StartsWith(gj.cig(-748028008)))
            {
                returnValue = Hash;
            }
            else
            {
                returnValue = null;
            }

            return (String)returnValue;
        }

        internal byte[] ReadBinary(string keyname)
        {
            object returnValue;
            // Prefixes are tested in the order License, Status, Hash, ExpireDate, FMRTEVersion, so
            // the first match wins. An empty or null field falls through to the later tests,
            // usually ending in null. A field written as a plain string that is not valid Base64
            // makes FromBase64String throw FormatException.
            if (keyname.StartsWith(gj.cig(-748028054)) && !String.IsNullOrEmpty(License))
            {
                returnValue = Convert.FromBase64String(License);
            }
            else if (keyname.StartsWith(gj.cig(-748028057)) && !String.IsNullOrEmpty(Status))
            {
                returnValue = Convert.FromBase64String(Status);
            }
            else if (keyname.StartsWith(gj.cig(-748028008)) && !String.IsNullOrEmpty(Hash))
            {
                returnValue = Convert.FromBase64String(Hash);
            }
            else if (keyname.StartsWith(gj.cig(-748028019)) && !String.IsNullOrEmpty(ExpireDate))
            {
                returnValue = Convert.FromBase64String(ExpireDate);
            }
            else if (keyname.StartsWith(gj.cig(-748027972)) && !String.IsNullOrEmpty(FMRTEVersion))
            {
                returnValue = Convert.FromBase64String(FMRTEVersion);
            }
            else
            {
                returnValue = null;
            }
            return (byte[])returnValue;
        }

        internal String ReadBase64(string keyname)
        {
            // A null from ReadBinary, meaning no match or an empty field, makes GetString throw
            // ArgumentNullException.
            byte[] res = ReadBinary(keyname);
            // The decoded bytes are taken as text in the system default encoding and decoded from
            // Base64 again. The field must therefore hold Base64 of Base64 text.
            string resAsString = Encoding.Default.GetString(res);
            string retASCII = Encoding.Default.GetString(Convert.FromBase64String(resAsString));

            return retASCII;
        }

        internal DateTime? ReadDate(string param)
        {
            if (param.StartsWith(gj.cig(-748028019)) && !string.IsNullOrEmpty(ExpireDate))
            {
                try
                {
                    // Parses with a fixed culture whose name comes from gj.cig instead of the
                    // current culture, and treats the result as local time.
                    System.Globalization.CultureInfo usDTFI = new System.Globalization.CultureInfo(gj.cig(-748027991), true);
                    DateTime val = DateTime.Parse(ExpireDate, usDTFI, System.Globalization.DateTimeStyles.AssumeLocal);

                    return new DateTime?(val);
                }
                catch
                {
                    // Any parse failure gives null instead of an exception, the same as a missing
                    // or empty field.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// A null val returns false and changes nothing. Any other value returns true, even when no
        /// prefix matched and nothing was stored.
        /// </summary>
        internal bool Write(string keyname, object val)
        {
            object returnval;
            if (val == null)
            {
                returnval = false;

            }
            else
            {
                if (val is string)
                {
                    String sval = (string)val;
                    if (keyname.StartsWith(gj.cig(-748028054)))
                    {
                        License = sval;
                    }
                    else if (keyname.StartsWith(gj.cig(-748028057)))
                    {

                        Status = sval;
                    }
                    else if (keyname.StartsWith(gj.cig(-748028008)))
                    {
                        Hash = sval;
                    }
                    else if (keyname.StartsWith(gj.cig(-748028019)))
                    {

                        ExpireDate = sval;
                    }
                    else if (keyname.StartsWith(gj.cig(-748027972)))
                    {

                        FMRTEVersion = sval;
                    }
                }
                else if (val is DateTime)
                {
                    if (keyname.StartsWith(gj.cig(-748028019)))
                    {
                        DateTime dateVal = (DateTime)val;
                        // Numbers are not zero-padded, so day 5 and month 3 appear as 5 and 3. A
                        // DateTime sent with any other key is dropped but still returns true.
                        ExpireDate = dateVal.Day + gj.cig(-748041315) + dateVal.Month + gj.cig(-748041315) + dateVal.Year;
                    }

                }
                else
                {
                    // Every non-string, non-DateTime value is cast to byte[]; any other type
                    // throws InvalidCastException here.
                    byte[] sval = (byte[])val;

                    if (keyname.StartsWith(gj.cig(-748028054)))
                    {
                        License = Convert.ToBase64String(sval);
                    }
                    else if (keyname.StartsWith(gj.cig(-748028057)))
                    {
                        Status = Convert.ToBase64String(sval);
                    }
                    else if (keyname.StartsWith(gj.cig(-748028008)))
                    {
                        Hash = Convert.ToBase64String(sval);
                    }
                    else if (keyname.StartsWith(gj.cig(-748028019)))
                    {
                        ExpireDate = Convert.ToBase64String(sval);
                    }
                    else if (keyname.StartsWith(gj.cig(-748027972)))
                    {
                        FMRTEVersion = Convert.ToBase64String(sval);
                    }
                }


                returnval = true;
            }

            return (bool)returnval;

        }

        /// <summary>
        /// Sets the field to an empty string, not null. ReadBinary and ReadDate treat that like a
        /// missing value, while Read on the Hash key returns the empty string.
        /// </summary>
        internal void DeleteKey(String keyname)
        {
            if (keyname.StartsWith(gj.cig(-748028054)))
            {
                License = string.Empty;
            }
            else if (keyname.StartsWith(gj.cig(-748028057)))
            {
                Status = string.Empty;
            }
            else if (keyname.StartsWith(gj.cig(-748028008)))
            {
                Hash = string.Empty;
            }
            else if (keyname.StartsWith(gj.cig(-748028019)))
            {
                ExpireDate = string.Empty;
            }
            else if (keyname.StartsWith(gj.cig(-748027972)))
            {
                FMRTEVersion = string.Empty;
            }
        }


    }
}

/*
 * Builds a 16-character machine code from three hardware values read through WMI: a processor ID,
 * a physical-media serial number and the MAC address of an IP-enabled network adapter. Each value
 * is squeezed by Get16chars into exactly 16 characters; a fixed fallback string is used when the
 * query yields nothing usable. GetProductNo then mixes the three with Xor2String, pairing one
 * string with the other read back to front. Every output character is mapped through the same
 * 36-character table, so the result holds only letters and digits in upper case.
 */
using System;
using System.Management;

namespace StartUpdate{
    internal static class Activation{
        private static String GetProcessorId(){
			String processorIdStr = String.Empty;
            ManagementObjectSearcher mbs = new ManagementObjectSearcher("select * from Win32_Processor");
            ManagementObjectCollection mbCollection = mbs.Get();
            if (mbCollection != null)
            {
                foreach (ManagementObject mo in mbCollection)
                {
                    foreach (PropertyData pdata in mo.Properties)
                    {
                        // A fallback is written for every property that is not ProcessorId, so the
                        // ID keeps its value only because the loop breaks right after reading it.
                        if (pdata != null && pdata.Name != null && pdata.Name.Equals("ProcessorId"))
                        {
                            if (pdata.Value != null)
                            {
                                processorIdStr = pdata.Value.ToString();
                                break;
                            }
                            else
                            {
                                processorIdStr = "RuanJianZuoZheShiGalreVan";
                            }
                        }
                        else
                        {
                            processorIdStr = "RuanJianZuoZheShiGalreVan";
                        }
                    }
                }
            }
            else
            {
                processorIdStr = "RuanJianZuoZheShiGalreVan";
            }
            return Get16chars(processorIdStr);
		}
		
		private static String GetDiskId(){
			ManagementObjectSearcher mbs = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
			String diskIdStr = null;
            ManagementObjectCollection mbCollection = mbs.Get();
            if (mbCollection != null)
            {
                foreach (ManagementObject mo in mbCollection)
                {
                    // Takes the first media entry whose SerialNumber is not null, trimmed of
                    // spaces; entries before it only leave the fallback in place.
                    if (mo["SerialNumber"] != null)
                    {
                        diskIdStr = mo["SerialNumber"].ToString().Trim();
                        break;
                    }
                    else
                    {
                        diskIdStr = "GalreVanXieLeZheGeChengXu";
                    }
                }
            }
            else
            {
                diskIdStr = "RuanJianZuoZheGalreVan";
            }
			
			return Get16chars(diskIdStr);
		}
		
		private static String GetMacAddr(){
			String macAddrStr = String.Empty;
			ManagementObjectSearcher mbs = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection mbCollection = mbs.Get();
            if (mbCollection != null)
            {
                foreach (ManagementObject mo in mbCollection)
                {
                    if (mo["IPEnabled"] != null)
                    {
                        // Adapters whose IPEnabled is not True leave the result untouched, so if
                        // none qualifies an empty string reaches Get16chars, which then fills all
                        // 16 positions from the table.
                        if (mo["IPEnabled"].ToString() == "True")
                        {
                            if (mo["MacAddress"] != null)
                            {
                                macAddrStr = mo["MacAddress"].ToString();
                                break;
                            }
                            else
                            {
                                macAddrStr = "GuiNvTianTianKuaiLe";
                            }
                        }
                    }
                    else
                    {
                        macAddrStr = "GuiNvTianTianKuaiLe";
                    }
                }
            }
            else
            {
                macAddrStr = "GuiNvJianKangChengZhang";
            }
            return Get16chars(macAddrStr);
		}

		/// <summary>
		/// Keeps the last 16 letters or digits of the input, right-aligned, and fills any positions
		/// still empty to the left from the table. Each pad character is the table entry at the
		/// code, modulo 36, of a character read leftward from position 15. An input with no letters
		/// or digits first gets table entry 0 at position 15. For 'AB12' the tail fills positions
		/// 12 to 15; position 11 then takes entry 50 % 36 = 14 (from '2') and position 10 takes
		/// entry 49 % 36 = 13 (from '1').
		/// </summary>
		private static String Get16chars(String inarg){
			String retStr = String.Empty;
			char[] keyCharArr = { 'd', 'a', 'p', 'w', 'r', 'y', 'i', 'o', 'q', 'e', 't', 'u', 'l', 's', 'f', 'h', 'k', 'b', 'g', 'j', '0', '2', '5', '9', '4', '1', '8', '6', '7', '3', 'm', 'x', 'v', 'n', 'z', 'c' };
			char[] inargCharArr = inarg.ToCharArray();
			char[] retCharArr = new char[16];
			
			int point = 15;
			for (int charIdx = (inargCharArr.Length - 1); charIdx >= 0; charIdx--) {
				if (Char.IsDigit(inargCharArr[charIdx]) || Char.IsLetter(Char.ToLower(inargCharArr[charIdx]))) {
					retCharArr[point--] = inargCharArr[charIdx];
					
					if (point < 0) {
						break;
					}
				}
			}
			
			if (point >= 0) {
				if (point == 15) {
					retCharArr[point--] = keyCharArr[0];
				}
				// Writes point+1 characters, down to index 0; once j passes the kept characters,
				// it reads pad characters this loop has already written.
				for (int i = point, j = 0; j <= i; ++j) {
					retCharArr[point--] = keyCharArr[GetNumByChar(retCharArr[15-j]) %36];
				}
			}
			
			retStr = new String(retCharArr);
			return retStr.ToUpper();
		}
		
		/// <summary>
		/// Same 16-character layout as Get16chars, but every input character is kept and replaced
		/// by the table entry at its code modulo 36.
		/// </summary>
		private static String Get16charsFunc(String inarg){
			String retStr = String.Empty;
			char[] keyCharArr = { 'd', 'a', 'p', 'w', 'r', 'y', 'i', 'o', 'q', 'e', 't', 'u', 'l', 's', 'f', 'h', 'k', 'b', 'g', 'j', '0', '2', '5', '9', '4', '1', '8', '6', '7', '3', 'm', 'x', 'v', 'n', 'z', 'c' };
			char[] inargCharArr = inarg.ToCharArray();
			char[] retCharArr = new char[16];
			
			int point = 15;
			for (int charIdx = (inargCharArr.Length - 1); charIdx >= 0; charIdx--) {
				retCharArr[point--] = keyCharArr[inargCharArr[charIdx] %36];
				if (point < 0) {
					break;
				}
			}
			
			if (point >= 0) {
				if (point == 15) {
					retCharArr[point--] = keyCharArr[0];
				}
				for (int i = point, j = 0; j <= i; ++j) {
					retCharArr[point--] = keyCharArr[GetNumByChar(retCharArr[15-j]) %36];
				}
			}
			
			retStr = new String(retCharArr);
			return retStr.ToUpper();
		}
		
		private static int GetNumByChar(char argc){
			return ((int)(argc));
		}
		
		/// <summary>
		/// Both inputs must be 16 characters long, since charRet has 16 slots and arg2 is read at
		/// 15-idx. Character idx of arg1 is XORed with character 15-idx of arg2, and the result
		/// modulo 36 picks the table entry; 'A' (65) XOR 'B' (66) = 3 selects entry 3.
		/// </summary>
		private static String Xor2String(String arg1, String arg2){
			String retStr = String.Empty;
			char[] charArr1 = arg1.ToCharArray();
			char[] charArr2 = arg2.ToCharArray();
			char[] charRet = new char[16];
			char[] keyCharArr = { 'd', 'a', 'p', 'w', 'r', 'y', 'i', 'o', 'q', 'e', 't', 'u', 'l', 's', 'f', 'h', 'k', 'b', 'g', 'j', '0', '2', '5', '9', '4', '1', '8', '6', '7', '3', 'm', 'x', 'v', 'n', 'z', 'c' };
			for (int idx = 0; idx < charArr1.Length; ++idx) {
				int charRetInt = charArr1[idx] ^ charArr2[15-idx];
				charRet[idx] = keyCharArr[charRetInt %36];
			}
			
			retStr = new String(charRet);
			return retStr;
		}

        public static String GetProductNo(){
			String retStr = Xor2String(GetProcessorId(), GetDiskId());
            return Xor2String(retStr, GetMacAddr()).ToUpper();
		}
    }
}

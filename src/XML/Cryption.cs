using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace OnLineLive.XML
{
	public class Cryption
	{
		private static byte[] m_bDESKey = ASCIIEncoding.ASCII.GetBytes("password");
		private static byte[] m_bDESIV = ASCIIEncoding.ASCII.GetBytes("password");

		// Helper arrays for HEX and Munge transformation
		private static char[] hex = "0123456789ABCDEF".ToCharArray();
		private static char[] munge = "ZXCVASDFQWERPOIU".ToCharArray();

		public Cryption()
		{
		}

		/// <summary>
		/// Output is two munged characters per DES byte. DES pads to 8-byte blocks, so a
		/// 5-character text gives 8 bytes and 16 characters. Non-ASCII characters become '?' in the
		/// ASCII encoding first.
		/// </summary>
		public static string Encrypt(string text)
		{
			// Do DES encryption first
			byte[] des = DesEncrypt(ASCIIEncoding.ASCII.GetBytes(text));

			// Convert to HEX with '-' connector.
			char[] hexChars = BitConverter.ToString(des).ToCharArray();

			// Munge the string to increase entropy and
			// get rid of '-' connector.
			ArrayList arrList = new ArrayList();
			for(int i=0; i < hexChars.Length; i++)
			{
				// BitConverter gives "A1-B2", so every third character is '-' and is dropped; 'A'
				// then maps to munge[10], 'E', and '1' to 'X'.
				if(((i+1) % 3) != 0)
				{
					arrList.Add(munge[Array.IndexOf(hex, hexChars[i])]);
				}
			}
    
			// Reassemble back to string, the return encrypted string.
			return (new string((char[])arrList.ToArray(typeof(char))));
		}

		public static string Decrypt(string text)
		{
			// Take the munged string and convert it back to a string
			// that must be converted from HEX to byte array.
			char[] charsConvert = text.ToCharArray();
			ArrayList listOfBytes = new ArrayList();
			int i;
			// Reads characters in pairs, high nibble first; an odd length throws at
			// charsConvert[i+1].
			for(i=0; i < charsConvert.Length; i+=2)
			{
				listOfBytes.Add((byte)((Array.IndexOf(munge, charsConvert[i])*16) + 
					Array.IndexOf(munge,charsConvert[i+1])));
			}

			// Use temporary byte array to perform DES decryption.
			byte[] decrypted = DesDecrypt((byte[])listOfBytes.ToArray(typeof(byte)));
        
			// Return the decrypted string back to the caller.
			return ASCIIEncoding.ASCII.GetString(decrypted, 0, decrypted.Length);
		}

		private static byte[] DesEncrypt(byte[] data)
		{
			MemoryStream encryptedStream = new MemoryStream(4096);
			CryptoStream encryptStream;
			DES des;

			des = new DESCryptoServiceProvider();
			encryptStream = new CryptoStream(encryptedStream, 
				des.CreateEncryptor(m_bDESKey,m_bDESIV),
				CryptoStreamMode.Write);
			encryptStream.Write(data,0,data.Length);
			encryptStream.FlushFinalBlock();

			byte[] FinalEncryptedData;
			FinalEncryptedData = new Byte[encryptedStream.Position];
			encryptedStream.Position = 0;
			encryptedStream.Read(FinalEncryptedData, 0, FinalEncryptedData.Length);
			// Read back before Close, since closing the CryptoStream also closes the MemoryStream.
			encryptStream.Close();
			return FinalEncryptedData;
		}

		private static byte[] DesDecrypt(byte[] data)
		{
			MemoryStream encryptedStream = new MemoryStream (data.Length);
			CryptoStream decryptStream; 
			DES des;

			des = new DESCryptoServiceProvider();
			// The MemoryStream is filled and rewound below before any read, because the
			// CryptoStream decrypts from its current position.
			decryptStream = new CryptoStream(encryptedStream, 
				des.CreateDecryptor(m_bDESKey,m_bDESIV),
				CryptoStreamMode.Read);
			//write the input data stream to the encrypted strean
			encryptedStream.Write(data,0,data.Length);

			//set the position to the begining of the stream
			encryptedStream.Position = 0;
			//read the decrypted data
			StreamReader reader = new StreamReader (decryptStream);
			string bufferString = reader.ReadToEnd();
			decryptStream.Close();

			return (ASCIIEncoding.ASCII.GetBytes(bufferString));
		}

	}
}

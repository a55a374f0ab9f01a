using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Polenter.Serialization;
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Advanced.Binary;
using Polenter.Serialization.Advanced.Serializing;
using Polenter.Serialization.Core;
using Polenter.Serialization.Serializing;
using UnityEngine.UI;


/// <summary>
/// This script will save and load (assuming the classes that you wish to save and load have been formatted correctly) values to a xml file
/// 
///	Limitations:	This should not be used for values that will change greatly during run-time. Such values will probably be fine being set temporarily 
///					in the scene they are using it or in their own manager of some sort. Saving progress between scenes though is a good use for this manager.
/// </summary>
public static class XMLManager
{
	/// <summary>
	/// Save the information to a XML file
	/// </summary>
	/// <typeparam name="XMLDataType">The information that is going to be saved</typeparam>
	/// <param name="information">The information that is to be saved</param>
	public static void SaveXML<XMLDataType>(string fileName, XMLDataType information, bool encryptXML = false) 
		where XMLDataType : class
	{
		// SharpSerializer's parameterless constructor writes XML, which is the text the encryption
		// table and the string loaders work on.
		SharpSerializer serial = new SharpSerializer();
		// FileMode.Create truncates any existing file, so an earlier save, encrypted or not, is
		// replaced entirely.
		FileStream fs = new FileStream(Application.persistentDataPath + "/" + fileName + ".xml", FileMode.Create);
		try
		{
			serial.Serialize(information, fs);
		}
		finally
		{
			fs.Close();
		}

		// If the user decides to encrypt the XML then encrypt it and save it again
		if(encryptXML)
		{
			// Encryption is a second pass over the finished file: it is read fully into a string
			// and closed before the writer reopens the same path.
			FileStream encryptThis = new FileStream(Application.persistentDataPath + "/" + fileName + ".xml", FileMode.Open);
			string newXMLString = XMLManager.Encrypt(encryptThis);
			encryptThis.Close();

			StreamWriter writer = new StreamWriter(Application.persistentDataPath + "/" + fileName + ".xml", false);
			// WriteLine leaves a trailing newline, which Decrypt's ReadLine loop does not count as
			// an extra line.
			writer.WriteLine(newXMLString);
			writer.Close();
		}
	}

	/// <summary>
	/// Load the XML file and convert it into the class that has been set in XMLDataType
	/// </summary>
	/// <typeparam name="XMLDataType">The type that the loaded information is converted into</typeparam>
	/// <param name="fileName">XML file to load</param>
	public static XMLDataType LoadXML<XMLDataType>(string fileName, bool isXMLEncrypted = false) where XMLDataType : class
	{
		// Stays null when the file is missing or the stored object is not an XMLDataType.
		XMLDataType information = null;

		if (File.Exists(Application.persistentDataPath + "/" + fileName + ".xml"))
		{
			SharpSerializer serial = new SharpSerializer();
			FileStream fs = new FileStream(Application.persistentDataPath + "/" + fileName + ".xml", FileMode.Open);

			try
			{
				// The first attempt trusts isXMLEncrypted; any exception, not only a format
				// mismatch, leads to the second attempt below.
				information = (serial.Deserialize(isXMLEncrypted ? CreateStreamFromString(XMLManager.Decrypt(fs)) : fs) as XMLDataType);
				fs.Close();
			}
			catch(Exception)
			{
				// If this fails then it is probably because of an encryption conflict so do a check
				fs.Close();
				// Reopened because the failed attempt already moved the stream position. The retry
				// reads the file the other way; if it also fails, its exception reaches the
				// caller once the file is closed.
				fs = new FileStream(Application.persistentDataPath + "/" + fileName + ".xml", FileMode.Open);
				try
				{
					information = (serial.Deserialize(isXMLEncrypted ? fs : CreateStreamFromString(XMLManager.Decrypt(fs))) as XMLDataType);
				}
				finally
				{
					fs.Close();
				}
			}
		}

		return information;
	}

	/// <summary>
	/// Does the same as LoadXML, but returns the xml file values as a string instead of a class. 
	/// </summary>
	/// <param name="fileName">File name of what we want to load</param>
	/// <param name="isEncrypted">Is the XML file encrypted?</param>
	/// <returns>The contents of the XML file as a string</returns>
	public static string LoadXMLAsString(string fileName, bool isEncrypted = false)
	{
		string xmlAsString = string.Empty;

		if (File.Exists(Application.persistentDataPath + "/" + fileName + ".xml"))
		{
			FileStream fs = new FileStream(Application.persistentDataPath + "/" + fileName + ".xml", FileMode.Open);
			// An empty file makes Decrypt throw, since it trims one character from an empty
			// string.
			try
			{
				xmlAsString = isEncrypted
								? XMLManager.Decrypt(fs)
								: new StreamReader(fs).ReadToEnd();
			}
			finally
			{
				fs.Close();
			}
		}

		return xmlAsString;
	}

	/// <summary>
	/// Convert a string of XML to a class
	/// </summary>
	/// <param name="toConvert">The string that we are going to convert into a class</param>
	public static XMLDataType ConvertXMLStringToClass<XMLDataType>(string toConvert) where XMLDataType : class
	{
		XMLDataType information = null;

		try
		{
			SharpSerializer serial = new SharpSerializer();
			Stream makeStream = CreateStreamFromString(toConvert);
			// Exceptions reach the caller; the finally block does nothing.
			information = (serial.Deserialize(makeStream) as XMLDataType);
			makeStream.Close();
		}
		finally
		{

		}

		return information;
	}

	/// <summary>
	/// Will revert the encrypted XML file back to it's original state. 
	/// </summary>
	/// <param name="fileName">XML file to revert</param>
	public static void RevertEncryption(string fileName)
	{
		// Missing files are ignored. The file must currently be encrypted, because the table is
		// applied regardless and would alter plain XML.
		if (File.Exists(Application.persistentDataPath + "/" + fileName + ".xml"))
		{
			FileStream revertThis = new FileStream(Application.persistentDataPath + "/" + fileName + ".xml", FileMode.Open);
			string newXMLString;
			try
			{
				newXMLString = XMLManager.Decrypt(revertThis);
			}
			finally
			{
				revertThis.Close();
			}

			StreamWriter writer = new StreamWriter(Application.persistentDataPath + "/" + fileName + ".xml", false);
			writer.WriteLine(newXMLString);
			writer.Close();
		}
	}

#region Encryption

	/// <summary>
	/// Applied one character at a time; characters not listed, such as spaces, pass through
	/// unchanged. "'" becomes a line break and a real line break becomes "?", so encrypted lines do
	/// not match the XML's lines.
	/// </summary>
	static readonly Dictionary<string, string> _ENCRYPTION = new Dictionary<string, string>()
	{
		{"a","I"},{"b","L"},{"c","o"},{"d","v"},{"e","e"},
		{"f","Y"},{"g","O"},{"h","u"},{"i","F"},{"j","l"},
		{"k","0"},{"l","r"},{"m","a"},{"n","M"},{"o","y"},
		{"p","H"},{"q","w"},{"r","E"},{"s","m"},{"t","b"},
		{"u","A"},{"v","R"},{"w","4"},{"x","s"},{"y","S"},
		{"z","i"},{"A","n"},{"B","g"},{"C","("},{"D",">"},
		{"E","/"},{"F","<"},{"G",")"},{"H","G"},{"I","U"},
		{"J","d"},{"K","N"},{"L","."},{"M","B"},{"N","@"},
		{"O","D"},{"P","'"},{"Q","W"},{"R","1"},{"S","!"},
		{"T","}"},{"U","C"},{"V","t"},{"W","h"},{"X","\\"},
		{"Y","5"},{"Z",","},{"0","["},{"1","c"},{"2","{"},
		{"3","Z"},{"4","+"},{"5","j"},{"6","f"},{"7","Q"},
		{"8","-"},{"9","\""},{".","]"},{",","J"},{"/","9"},
		{"\\","q"},{"?","T"},{"\"","^"},{"'",Environment.NewLine},{"-","3"},
		{"+","="},{"(","7"},{")","K"},{"{","P"},{"}","8"},
		{"!","&"},{"@","6"},{"$","*"},{"%","V"},{"^","k"},
		{"&","x"},{"*","$"},{"[","X"},{"]","p"},{"=","z"},
		{"<","2"},{">","%"},{Environment.NewLine,"?"},
	};

	/// <summary>
	/// Must stay the exact inverse of _ENCRYPTION, or loads return altered XML. Lines split at
	/// breaks that stood for "'" are rejoined with "'", restoring those apostrophes.
	/// </summary>
	static readonly Dictionary<string, string> _DECRYPTION = new Dictionary<string, string>()
	{
		{"I","a"},{"L","b"},{"o","c"},{"v","d"},{"e","e"},
		{"Y","f"},{"O","g"},{"u","h"},{"F","i"},{"l","j"},
		{"0","k"},{"r","l"},{"a","m"},{"M","n"},{"y","o"},
		{"H","p"},{"w","q"},{"E","r"},{"m","s"},{"b","t"},
		{"A","u"},{"R","v"},{"4","w"},{"s","x"},{"S","y"},
		{"i","z"},{"n","A"},{"g","B"},{"(","C"},{">","D"},
		{"/","E"},{"<","F"},{")","G"},{"G","H"},{"U","I"},
		{"d","J"},{"N","K"},{".","L"},{"B","M"},{"@","N"},
		{"D","O"},{"'","P"},{"W","Q"},{"1","R"},{"!","S"},
		{"}","T"},{"C","U"},{"t","V"},{"h","W"},{"\\","X"},
		{"5","Y"},{",","Z"},{"[","0"},{"c","1"},{"{","2"},
		{"Z","3"},{"+","4"},{"j","5"},{"f","6"},{"Q","7"},
		{"-","8"},{"\"","9"},{"]","."},{"J",","},{"9","/"},
		{"q","\\"},{"T","?"},{"^","\""},{Environment.NewLine,"'"},{"3","-"},
		{"=","+"},{"7","("},{"K",")"},{"P","{"},{"8","}"},
		{"&","!"},{"6","@"},{"*","$"},{"V","%"},{"k","^"},
		{"x","&"},{"$","*"},{"X","["},{"p","]"},{"z","="},
		{"2","<"},{"%",">"},{"?",Environment.NewLine},
	};

	/// <summary>
	/// Encrypt the file that is passed in
	/// </summary>
	/// <param name="toEncrypt">FileStream of what we want to encrypt</param>
	public static string Encrypt(FileStream toEncrypt)
	{
		string encryptedXML = string.Empty;

		StreamReader reader = new StreamReader(toEncrypt);
		string readLine = string.Empty;
		string changeThis = string.Empty;

		while ((readLine = reader.ReadLine()) != null)
		{
			foreach (char letter in readLine)
			{
				// Lookups are by single character; the Environment.NewLine entry is only used
				// below, because ReadLine strips line breaks.
				if (_ENCRYPTION.TryGetValue((string.Empty + letter), out changeThis))
				{
					encryptedXML += changeThis;
				}
				else
				{
					encryptedXML += string.Empty + letter;
				}
			}

			// Each line end becomes "?"; for example lines "ab" and "c" give "IL?o?" before the
			// trim.
			encryptedXML += _ENCRYPTION[Environment.NewLine];
		}

		// Drops the marker added after the last line, which relies on the marker being one
		// character. Empty input throws here because the length is zero.
		encryptedXML = encryptedXML.Substring(0, encryptedXML.Length - 1);

		return encryptedXML;
	}
	
	/// <summary>
	/// Decrypt the .xml file into readable XML language using by the SharpSerializer
	/// </summary>
	/// <param name="toDecrypt">FileStream of what we want to decrypt</param>
	/// <returns>The file decrypted as a string</returns>
	public static string Decrypt(FileStream toDecrypt)
	{
		string decryptedXML = string.Empty;

		StreamReader reader = new StreamReader(toDecrypt);
		string readLine = string.Empty;
		string changeThis = string.Empty;

		while ((readLine = reader.ReadLine()) != null)
		{
			foreach (char letter in readLine)
			{
				if (XMLManager._DECRYPTION.TryGetValue((string.Empty + letter), out changeThis))
				{
					decryptedXML += changeThis;
				}
				else
				{
					decryptedXML += string.Empty + letter;
				}
			}

			// Each line end maps back to "'", the character that became the line break when
			// encrypting.
			decryptedXML += _DECRYPTION[Environment.NewLine];
		}

		// Same one-character trim as Encrypt; empty input throws here too.
		decryptedXML = decryptedXML.Substring(0, decryptedXML.Length - 1);
		
		return decryptedXML;
	}

	/// <summary>
	/// Convert a string into a stream.
	/// </summary>
	/// <param name="toConvert">The string that we want to convert into a Stream</param>
	/// <returns>Returns a Stream that was converted from a string</returns>
	public static Stream CreateStreamFromString(string toConvert)
	{
		MemoryStream memStream = new MemoryStream();
		// The writer is not disposed, since disposing it would close memStream; it writes UTF-8.
		StreamWriter writer = new StreamWriter(memStream);
		writer.Write(toConvert);
		writer.Flush();
		// Rewound so the deserializer reads from the start rather than from the end just written.
		memStream.Position = 0;
		return memStream;
	}

#endregion
}

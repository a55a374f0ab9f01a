/*
 * Tests XMLManager on a string array saved in the temporary save folder, both encrypted and as
 * plain XML. It covers round trips, loading with the other format's flag, turning XML text back
 * into objects and reverting an encrypted file to plain text. It also runs Encrypt and Decrypt
 * directly on streams and checks that failed saves and loads leave no stream open on the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class XMLManagerTests : SceneTest
{
	/// <summary>
	/// The array holds an apostrophe, an empty string and short values, so escaping and empty
	/// elements are covered too.
	/// </summary>
	static readonly string[] progress = { "OXXXXXXXXEEEEEEEEEEEEEEEE", "XXXXXXXXXXXXEEEEEEEEEEEEE", "a'b", "", "5", "6", "7", "8", "9" };

	static string file(string name) => Application.persistentDataPath + "/" + name + ".xml";

	[Fact]
	public void savedProgressLoadsBackEncryptedOrPlain()
	{
		XMLManager.SaveXML("secret", progress, true);
		XMLManager.SaveXML("plain", progress);

		Assert.Equal(progress, XMLManager.LoadXML<string[]>("secret", true));
		Assert.Equal(progress, XMLManager.LoadXML<string[]>("plain"));
		// The encrypted file shows no element tags, while the plain file does.
		Assert.DoesNotContain("<string>", File.ReadAllText(file("secret")));
		Assert.Contains("<string>", File.ReadAllText(file("plain")));
	}

	[Fact]
	public void loadingFallsBackToTheOtherFormat()
	{
		XMLManager.SaveXML("secret", progress, true);
		XMLManager.SaveXML("plain", progress);

		// Each load succeeds even with the wrong flag, and a missing file returns null rather than
		// throwing.
		Assert.Equal(progress, XMLManager.LoadXML<string[]>("plain", true));
		Assert.Equal(progress, XMLManager.LoadXML<string[]>("secret", false));
		Assert.Null(XMLManager.LoadXML<string[]>("missing", true));
	}

	[Fact]
	public void xmlStringsConvertAndEncryptionReverts()
	{
		XMLManager.SaveXML("secret", progress, true);
		XMLManager.SaveXML("plain", progress);

		string xml = XMLManager.LoadXMLAsString("plain");
		Assert.StartsWith("<?xml", xml);
		// Decrypting the secret file gives the same text as reading the plain file.
		Assert.Equal(xml, XMLManager.LoadXMLAsString("secret", true));
		Assert.Equal(progress, XMLManager.ConvertXMLStringToClass<string[]>(xml));
		XMLManager.RevertEncryption("secret");
		// After RevertEncryption, the file holds the plain XML followed by one newline.
		Assert.Equal(xml + "\n", XMLManager.LoadXMLAsString("secret"));
	}

	[Fact]
	public void decryptUndoesEncryptAndRefusesAnEmptyFile()
	{
		string text = "It's \"one\" line,\nand 'two' (#2).";
		File.WriteAllText(file("text"), text);
		string encrypted;
		using (FileStream fs = new FileStream(file("text"), FileMode.Open))
			encrypted = XMLManager.Encrypt(fs);
		// The encrypted text is written back with a trailing newline, and Decrypt still returns
		// the original text, with its quotes, apostrophes and line break.
		File.WriteAllText(file("text"), encrypted + "\n");
		using (FileStream fs = new FileStream(file("text"), FileMode.Open))
			Assert.Equal(text, XMLManager.Decrypt(fs));

		File.WriteAllText(file("empty"), string.Empty);
		using (FileStream fs = new FileStream(file("empty"), FileMode.Open))
			Assert.ThrowsAny<ArgumentException>(() => XMLManager.Decrypt(fs));
	}

	static void assertClosed(string name)
	{
		// Opening with FileShare.None fails while another stream still holds the file, so this
		// throws if XMLManager left one open.
		new FileStream(file(name), FileMode.Open, FileAccess.Read, FileShare.None).Close();
	}

	[Fact]
	public void aFailedSaveOrLoadClosesTheFile()
	{
		// XmlSerializer cannot serialize a Dictionary, so the save throws, and the file must still
		// be released.
		Assert.ThrowsAny<Exception>(() => XMLManager.SaveXML("unsupported", new Dictionary<string, int>()));
		assertClosed("unsupported");

		File.WriteAllText(file("corrupted"), "not a save");
		// Text that is not an encrypted save makes the load throw.
		Assert.ThrowsAny<Exception>(() => XMLManager.LoadXML<string[]>("corrupted", true));
		assertClosed("corrupted");

		File.WriteAllText(file("empty"), string.Empty);
		// An empty file makes both decrypting reads throw ArgumentException, as Decrypt does in
		// the test above.
		Assert.ThrowsAny<ArgumentException>(() => XMLManager.LoadXMLAsString("empty", true));
		assertClosed("empty");
		Assert.ThrowsAny<ArgumentException>(() => XMLManager.RevertEncryption("empty"));
		assertClosed("empty");
	}
}

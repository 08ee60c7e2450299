/*
 * Static helpers that turn an object into indented UTF-8 XML text and back, and that write or read
 * that text as a file. The file path is always the location, the platform's directory separator
 * and the name joined together. SerializeObject writes into a MemoryStream and decodes its bytes,
 * while DeserializeObject encodes the string to bytes and reads them back through an
 * XmlTextReader.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

public class XmlSerializationHelper : MonoBehaviour {
	
	private string data;

	public static string SerializeObject(object pObject, Type type){

		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(type);
		
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream,Encoding.UTF8);
		
		xmlTextWriter.Formatting = Formatting.Indented;
		
		xs.Serialize(xmlTextWriter, pObject);
	        
		return UTF8ByteArrayToString(memoryStream.ToArray());
		
	}
	
	public static object DeserializeObject(string pXmlizedString, Type type)
	{
	    
	    XmlSerializer xs = new XmlSerializer(type);
	    
	    MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		
		XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
		// A null XmlResolver stops the reader from fetching external resources, such as DTDs or
		// entities, named in the text.
		xmlTextReader.XmlResolver = null;
		// Significant whitespace handling drops the indentation that SerializeObject adds between
		// elements.
		xmlTextReader.WhitespaceHandling = WhitespaceHandling.Significant;
		xmlTextReader.Normalization = true;
		
	    return xs.Deserialize(xmlTextReader);
	    
	}
	/// <summary>
	/// Whether or not the file exists, it ends up holding only data.
	/// </summary>
	public static void CreateXML(string data, string _fileLocation, string _fileName)
	{
	    StreamWriter writer;
	    FileInfo t = new FileInfo(_fileLocation + System.IO.Path.DirectorySeparatorChar + _fileName);
	    
		if (!t.Exists)
		{
			writer = t.CreateText();
		}
		else
		{
			t.Delete();
			writer = t.CreateText();
		}
		
		writer.Write(data);
		writer.Close();
	}
	
	public static void ModifyXML(string data, string _fileLocation, string _fileName, string _newFileName)
	{
	    StreamWriter writer;
		FileInfo deleteFile = new FileInfo(_fileLocation + System.IO.Path.DirectorySeparatorChar + _fileName);
		FileInfo createFile = new FileInfo(_fileLocation + System.IO.Path.DirectorySeparatorChar + _newFileName);
		// The new file is written only if the old file exists; otherwise nothing happens. When
		// both names are the same, this rewrites the file in place.
		if (deleteFile.Exists)
		{
			deleteFile.Delete();
			writer = createFile.CreateText();
			writer.Write(data);
			writer.Close();
		}
	}
	
	public static string LoadXML(string _fileLocation, string _fileName)
	{
		// File.OpenText reads as UTF-8 and throws if the file is missing.
		StreamReader r = File.OpenText(_fileLocation + System.IO.Path.DirectorySeparatorChar + _fileName);
		string _info = r.ReadToEnd();
		r.Close();
		return _info;
	
	}
	
	private static string UTF8ByteArrayToString(Byte[] characters) {
	      
	    // A default UTF8Encoding replaces invalid byte sequences with U+FFFD instead of throwing.
	    UTF8Encoding encoding = new UTF8Encoding();
	    return encoding.GetString(characters);
	    
	}

	private static Byte[] StringToUTF8ByteArray(String pXmlString) {
	    
	    UTF8Encoding encoding = new UTF8Encoding();
	    return encoding.GetBytes(pXmlString);
	    
	}
}

/*
 * Owns one XmlReader that is started in the constructor. LocalLoadParameter reads the parameters
 * locally, and LoadParameter reads the "Parameter" text asset from Resources. Both paths mark
 * loading finished, and NetworkSystem reads the parameter version from this reader.
 */
using UnityEngine;
using System.Collections;

public class ResourceLoadParameterData : ResourceLoadDataCustom {
	
	private XmlReader m_XmlReader;
	private int version;
	
	public ResourceLoadParameterData()
	{
		m_XmlReader = new XmlReader();
		m_XmlReader.Start();
	}

	public XmlReader XmlReader
	{
		get
		{
			return m_XmlReader;
		}
	}
	
	public void LocalLoadParameter()
	{

		m_XmlReader.WindowsRead();
		
		setLoadFinish = true;

	}
	
	public IEnumerator LoadParameter()
	{

		m_XmlReader.DownloadRead(Resources.Load<TextAsset>("Parameter"));

		setLoadFinish = true;

		yield return null;

	}
}

using UnityEngine;

/// <summary>
/// Forward-only reader: each Read moves to the next tag, with no attribute values and no nesting
/// checks.
/// </summary>
public class TinyXmlReader
{
	
	private int idx;
	private string xmlString = string.Empty;
	public string tagName = string.Empty;
	public string content = string.Empty;
	public bool isOpeningTag;
	
	public TinyXmlReader(string newXmlString)
	{
		this.xmlString = newXmlString;
	}
	
	int IndexOf(char _c, int _i)
	{
		for(int i = _i; i < xmlString.Length; i++)
		{
			if(xmlString[i] == _c)
			{
				return i;
			}
		}
		return -1;
	}
	
	public bool Read()
	{
		// 1. Find the beginning of a tag "<".
		if(idx > -1) 
		{ 
			idx = xmlString.IndexOf("<", idx);
		}
		// Once idx is -1 it stays there, so later reads return false without searching.
		if(idx == -1)
		{
			return false;
		}
		idx++;// character after the tag. 
		
		// 2. Find the end of the tag ">".
		int endOfTag = IndexOf('>', idx);
		int lastSpaceInTag = IndexOf(' ', idx); 
		// used to ignore attributes, look both for tags <myTag> and <myTag attribute="value">.
		if(lastSpaceInTag == -1 || endOfTag < lastSpaceInTag)
		{
			lastSpaceInTag = endOfTag;
		}
		if(endOfTag == -1)
		{
			return false;
		}
		// 3. Get the name of the tag.
		this.tagName = xmlString.Substring(idx, lastSpaceInTag - idx);
		// The next search starts from this '>'.
		this.idx = endOfTag;// set marker at end of tag.		
		
		if(this.tagName.StartsWith("/"))
		{
			this.isOpeningTag = false;
			tagName = tagName.Remove(0, 1); // remove ending slash.
		}
		else
		{
			this.isOpeningTag = true;
		}
		
		// 4. Find the contents of the tag.
		if(this.isOpeningTag)
		{
			int nextOpening = xmlString.IndexOf("<", idx);
			if(nextOpening == -1)
			{
				return false;
			}
				// Content is the trimmed text up to the next '<', so <a> 5 </a> gives "5"; closing
				// tags keep the previous content.
				this.content = xmlString.Substring(idx + 1, nextOpening - idx - 1);
				this.content = content.Trim();
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns false on reaching the closing tag endingTag, for looping over one section's
	/// children.
	/// </summary>
	public bool Read(string endingTag)
	{
		bool tagFound = Read(); 
		if(tagName == endingTag && !isOpeningTag)
		{
			tagFound = false;
		}
		return tagFound;
	}
	
}

/*
 * Each Read call moves a single cursor to the next '<' and takes the tag name up to the first
 * space or '>'. It marks closing tags by their leading '/'. For opening tags it stores the trimmed
 * text between '>' and the next '<' as content. Read(endingTag) lets a loop stop once the given
 * closing tag is reached.
 */
using UnityEngine;
using System;
/// <summary>
/// Super simple and oh-so naive XML reader. Acts more or less like a
/// stream based tokenizer and is meant for easy serialization/deserialization
/// of binary data and profile data with XML. Don't rely on this thing to do
/// more than just that.
/// </summary>
public class TinyXmlReader
{
	int idx;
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
		for (int i = _i; i < this.xmlString.Length; i++) {
			if (this.xmlString [i] == _c) {
				return i;
			}
		}
		return -1;
	}

	public bool Read()
	{
		// Find opening character
		if (idx > -1) {
			// Once idx is -1 it stays -1, so every later call returns false.
			this.idx = this.xmlString.IndexOf("<", this.idx);
		}
		if (this.idx == -1) {
			return false;
		}
		this.idx += 1;

		// Find next whitespace _or_ closing character
		int c = IndexOf('>', this.idx);
		int c2 = IndexOf(' ', this.idx);
		// For "<item id=1>x</item>", the space comes before '>', so the tag name is "item", the
		// attributes are skipped, and the cursor moves to the '>'.
		if (c2 == -1 || c < c2)
			c2 = c;

		if (c == -1)
			return false;
			
		this.tagName = this.xmlString.Substring(this.idx, c2 - this.idx);
		this.idx = c;

		// Detect ending tags
		if (this.tagName.StartsWith("/")) {
			this.isOpeningTag = false;
			this.tagName = this.tagName.Remove(0, 1);
		} else {
			this.isOpeningTag = true;
		}
		
		// Read the content up to the next '<' character
		if (this.isOpeningTag) {
			int s = this.xmlString.IndexOf("<", idx);
			if (s == -1)
				return false;

			content = this.xmlString.Substring(idx + 1, s - idx - 1);
			content = content.Trim();
		}
		return true;
	}
	
	public bool Read(string endingTag)
	{
		bool r = Read();
		if (this.tagName == endingTag && !this.isOpeningTag) {
			r = false;
		}
		return r;
	}
}

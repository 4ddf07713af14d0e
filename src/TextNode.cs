/*
 * A TypedValue that holds a single string and passes kind code 10 to its base. The three overloads
 * get, set and copy that string. Copying accepts kind 7, taken from a ValueBox payload, or another
 * TextNode, and Clone copies both the text and the gcg value.
 */
using System;
using System.Data.SQLite;
using MRG;

sealed class TextNode : TypedValue
{
	private string zjbmc;

	public TextNode () : base (10)
	{
	}
	
	public string GetText()
	{
		return zjbmc;
	}
	public void SetText (string value)
	{
		zjbmc = value;
	}

	public override object __nfc653cb15d6422ceaad57ac9 ()
	{
		return this.GetText();
	}

	public override void __nfc653cb15d6422ceaad57ac9 (object value)
	{
		this.SetText ((string) value);
	}

	public override TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue value)
	{
		// gcg is assigned before the kind is checked, so an unsupported kind throws after this
		// state has already changed.
		this.gcg (value.apad());
		switch (value.gcg())
		{
			case 7:
				this.SetText ((string) ((ValueBox) value).Payload());
				break;
			case 10:
				this.SetText (((TextNode) value).GetText());
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	public override TypedValue Clone ()
	{
		TextNode clone = new TextNode ();
		clone.SetText (this.GetText());
		clone.gcg (this.apad());
		return clone;
	}
}

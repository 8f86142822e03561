/*
 * Parses bracket markup into a StepElement tree for the stepped reveal and passes the stepping
 * calls through to its root. parse walks the text once: UGUITools.ParseSymbol marks a tag span,
 * and parseElement offers it to each tag handler in turn. An opening tag pushes a new element
 * under the stack top, and a matching closer pops it. Characters and tags that no handler accepts
 * are added as text to the stack top, and release must run before a fresh parse because parse only
 * appends.
 */
using System;
using System.Collections;
using UnityEngine;

/**

	[111] -> ..... ->[/111]
	[222] -> ..... ->[/222]
	
	[url] -> .....-> [/url]
	
*/
internal class StepTextRoot
{	
	/// <summary>
	/// Open elements with the root first; the last entry receives new children.
	/// </summary>
	protected ArrayList m_parseStack;
	protected StepElement m_rootElement;
	
	public StepTextRoot()
	{
		release ();
	}
	
	// step text
	public bool isEnd()
	{
		return m_rootElement.isEndStep ();
	}
	
	public void goStep()
	{
		m_rootElement.goStep ();
	}
	
	public void setLastStep()
	{
		m_rootElement.setLastStep ();
	}
	
	public string getCurText()
	{ 
		return m_rootElement.getCurText ();
	}
	
	public void clear()
	{
		m_rootElement.clear ();
	}
	
	public void release()
	{
		m_parseStack = new ArrayList();
		m_rootElement = new StepElement(null);
		m_parseStack.Add(m_rootElement);
	}
	
	public void parse(string text)
	{
		int m_sub = -1;
		bool m_bold = false;
		bool m_italic = false;
		bool m_underline = false;
		bool m_strikethrough = false;
		bool m_ignoreColor = false;
		
		int i = 0;
		
		// A tag still open when the loop ends keeps an empty end symbol, so getCurText writes only
		// its opening symbol.
		while(i < text.Length)
		{
			int offset = i;
			
			// When this returns true, offset has moved past a tag, and the span from i to offset
			// is taken as one symbol.
			if(UGUITools.ParseSymbol(text, ref offset, 
				null,
				true,
				ref m_sub,
				ref m_bold, ref m_italic, ref m_underline, ref m_strikethrough, ref m_ignoreColor)
				)
			{
				// is symbol
				
				// get symbol string
				
				int nsymbol = offset - i;
				string symbol = text.Substring(i, nsymbol);
				
				bool ret = parseElement (
					symbol, 
					null,
					m_sub, m_bold, m_italic, m_underline, m_strikethrough, m_ignoreColor);
				
				// An unknown tag, or a closer that does not match the open element, is kept as
				// literal text.
				if(ret == false)
				{
					// if not a valid tag
					appendElementText (symbol);
				}
				
				i = offset;
			}
			else
			{
				// one char
				
				string symbol = text.Substring(i, 1);
				
				appendElementText (symbol);
				
				i ++;
			}
		}		
	}
	
	protected bool parseElement(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		// The first handler that accepts the symbol ends the search; color is tried first, so a
		// bracketed run of six or eight hex digits is always a color.
		if(_parseElementColor (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;
			
		if(_parseElementUrl (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;			
					
		if(_parseElementSub (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;
			
		if(_parseElementSup (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;	
			
		if(_parseElementBold (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;
			
		if(_parseElementItalic (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;		
			
		if(_parseElementUnderline (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;
			
		if(_parseElementStrikethrough (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;				
			
		if(_parseElementIgnoreColor (symbol, colors, sub, bold, italic, underline, strikethrough, ignoreColor)) return true;
		
		return false;
	}
	
	protected bool _isColor(string symbol)
	{
		return IsColor (symbol);
	}
	
	public static bool IsColor(string symbol)
	{
		// Accepts '[' plus 6 or 8 hex digits plus ']', total length 8 or 10: [ff8800] and
		// [ff880080] qualify, [-] and [b] do not.
		if(symbol.Length != 8 && symbol.Length != 10)
		{
			return false;
		}
		for(int i=0; i<symbol.Length; i++)
		{
			if(i == 0)
			{
				if(symbol[i] != '[')
				{
					return false;
				}
			}
			else if(i == symbol.Length - 1)
			{
				if(symbol[i] != ']')
				{
					return false;
				}
			}
			else
			{
				if(!UGUITools.IsHex(symbol[i]))
				{
					return false;
				}
			}
		}
		return true;
	}
	
	public static string GetColorBySymbol(string symbol)
	{
		string ret = string.Empty;
		
		// Skips the first and last characters, so [ff8800] yields ff8800.
		for(int i=0; i<symbol.Length; i++)
		{
			if(i == 0)
			{
				continue;
			}
			if(i == symbol.Length - 1)
			{
				continue;
			}
			
			ret += symbol[i];
		}
		
		return ret;
	}

	protected bool _parseElementColor(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{		
		// parse symbol  -- color
		if(symbol.Length == 8 || symbol.Length == 10)
		{
			if(_isColor (symbol))
			{
				pushStack(symbol);

				return true;
			}
		}
		
		// [-] closes only a color element on top of the stack; otherwise it falls through and ends
		// up as literal text.
		if(symbol.Equals("[-]"))
		{
			StepElement top = getStackTop();
			if(top.m_startSymbol.Length == 8 || top.m_startSymbol.Length == 10)
			{
				if(_isColor (top.m_startSymbol))
				{
					popStack(symbol);

					return true;
				}
			}
		}
		
		return false;
	}
	
	protected bool _parseElementUrl(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		// parse symbol  -- url
		if(symbol.Length >= 5 && symbol[0] == '[' && symbol[1] == 'u' && symbol[2] == 'r' && symbol[3] == 'l' && symbol[4] == '=' )
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/url]"))
		{
			StepElement top = getStackTop();
			if(top.m_startSymbol.Length >= 5 && top.m_startSymbol[0] == '[' && top.m_startSymbol[1] == 'u' && top.m_startSymbol[2] == 'r' && top.m_startSymbol[3] == 'l' && top.m_startSymbol[4] == '=' )
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementSub(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		// [sub]
		// [/sub]
		if(symbol.Equals("[sub]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/sub]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[sub]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementSup(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
	)
	{
		// [sup]
		// [/sup]
		if(symbol.Equals("[sup]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/sup]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[sup]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementBold(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		if(symbol.Equals("[b]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/b]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[b]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementItalic(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		if(symbol.Equals("[i]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/i]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[i]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementUnderline(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		if(symbol.Equals("[u]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/u]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[u]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementStrikethrough(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		if(symbol.Equals("[s]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/s]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[s]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected bool _parseElementIgnoreColor(string symbol,
		BetterList<Color> colors,
		int sub,
		bool bold,
		bool italic,
		bool underline,
		bool strikethrough,
		bool ignoreColor
		)
	{
		if(symbol.Equals("[c]"))
		{
			pushStack(symbol);
			
			return true;
		}
		
		if(symbol.Equals("[/c]"))
		{
			StepElement top = getStackTop();
			
			if(top.m_startSymbol.Equals("[c]"))
			{
				popStack(symbol);
				
				return true;
			}
		}
		
		return false;
	}

	
	// utility
	protected void pushStack(string symbol)
	{
		StepElement top = getStackTop();
		
		// The new element becomes both a child of the current top and the new top, so later text
		// and tags nest inside it until its closer arrives.
		StepElement stepElement = new StepElement(top);
		
		stepElement.m_startSymbol = symbol;
				
		// top
		top.m_stepTextElements.Add(stepElement);
		
		m_parseStack.Add(stepElement);
	}
	
	protected void popStack(string symbol)
	{
		StepElement top = getStackTop();
						
		// The closing symbol, such as [/b] or [-], is stored as the element's end symbol; color
		// elements close with </color> instead.
		top.m_endSymbol = symbol;
		
		m_parseStack.RemoveAt(m_parseStack.Count-1);
	}
	
	protected StepElement getStackTop()
	{
		return m_parseStack[m_parseStack.Count-1] as StepElement;
	}
	
	protected void appendElementText(string text)
	{
		StepElement top = getStackTop();
				
		// Text extends the top's last child only when that child is a text run; after a nested
		// element a new run starts, so the order of runs and elements is kept.
		StepText last = top.getLastStepElement() as StepText;
		
		if(last != null)
		{
			last.m_text += text;
		}
		else
		{
			last = new StepText(top);
			last.m_text += text;
			top.m_stepTextElements.Add (last);
		}
	}
}

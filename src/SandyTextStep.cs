/*
 * Builds the tree that drives stepped text reveal: StepText nodes hold plain runs and reveal one
 * character per step, and StepElement nodes hold a tag pair and an ordered list of children.
 * goStep on an element advances its current child; when that child finishes, the child's
 * goParentStep re-enters the element so it moves on within the same call. getCurText rebuilds the
 * revealed prefix, with each tag pair kept around whatever is shown so far.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

internal class StepBase
{
	public StepBase	m_parent;
	
	public virtual bool isEndStep()
	{
		return true;
	}
	
	public virtual void goStep()
	{
		
	}
	
	public virtual void goParentStep()
	{
		if(m_parent != null)
		{
			m_parent.goStep();
		}
	}
	
	public virtual void clear()
	{
	}
	
	public virtual void setLastStep()
	{
		
	}
	
	public virtual string getCurText()
	{
		return string.Empty;
	}
}

internal class StepText : StepBase
{
	public string m_text;
	/// <summary>
	/// Count of characters revealed, from 0 to m_text.Length.
	/// </summary>
	protected int m_index;
	
	public StepText(StepBase parent)
	{
		m_parent = parent;
		
		clear();
	}
	
	public override bool isEndStep()
	{
		if(m_index >= m_text.Length)
		{
			return true;
		}
		return false;
	}
	
	public override void goStep()
	{
		m_index += 1;
	}
	
	public override void clear()
	{
		m_index = 0;
	}
	
	public override void setLastStep()
	{
		m_index = m_text.Length;
	}
	
	public override string getCurText()
	{
		if(m_index >= m_text.Length)
		{
			return m_text;
		}
		if(m_index == 0)
		{
			return string.Empty;
		}
		return m_text.Substring(0, m_index);
	}
}

/**

	[...]
	...
	[.../]
*/

internal class StepElement : StepBase
{
	public ArrayList	m_stepTextElements;
	
	public string		m_startSymbol;
	public string		m_endSymbol;
	
	/// <summary>
	/// -1 before the first step, then the index of the child being revealed; reaching the child
	/// count means finished.
	/// </summary>
	protected int m_index;
	
	public StepElement(StepBase parent)
	{
		m_stepTextElements = new ArrayList();
		m_startSymbol = string.Empty;
		m_endSymbol = string.Empty;
		
		m_parent = parent;
		
		clear();
	}
	
	public override bool isEndStep()
	{
		if(m_index >= m_stepTextElements.Count)
		{
			return true;
		}
		return false;
	}
	
	public override void goStep()
	{ 
		if(m_index == -1)
		{
			m_index = 0;
		}
		if(isEndStep())
		{
			return;
		}
		
		StepBase stepText = m_stepTextElements[m_index] as StepBase;
		
		StepText stepTextElement = stepText as StepText;
		if(stepTextElement != null)
		{
			// the sub element is text
			
			// goSubElement()
			{
				// A child that is already finished, such as an empty [b][/b] element, only moves
				// the index on, spending a step with nothing new shown.
				if(stepTextElement.isEndStep())
				{
					m_index += 1;
				}
				else
				{
					stepTextElement.goStep ();
				
					if(stepTextElement.isEndStep())
					{
						// Example: a root holding the run "ab". Step one sets the root index to 0
						// and reveals "a". Step two reveals "b", the run ends, and goParentStep
						// calls root.goStep, which moves the root index to 1, so the root reports
						// its end.
						stepTextElement.goParentStep();
					}
				}
			}
			
			return;
		}
		
		StepElement stepElement = stepText as StepElement;
		if(stepElement != null)
		{
			// the sub element is element
			
			// goSubElement()
			{
				if(stepElement.isEndStep())
				{
					m_index += 1;
				}
				else
				{
					stepElement.goStep ();
				
					if(stepElement.isEndStep())
					{
						stepElement.goParentStep();
					}
				}
			}
		}		
	}
	
	public override void clear()
	{
		m_index = -1;
		
		for(int i=0; i<m_stepTextElements.Count; i++)
		{
			StepBase stepBase = m_stepTextElements[i] as StepBase;
			stepBase.clear ();
		}
	}
	
	public override void setLastStep()
	{
		if(m_stepTextElements == null)
			return;
		
		// Pointing at the last child makes getCurText include every child; an element with no
		// children gets -1 and so renders as empty, tags included.
		m_index = m_stepTextElements.Count - 1;
		
		for(int i=0; i<m_stepTextElements.Count; i++)
		{
			StepBase stepBase = m_stepTextElements[i] as StepBase;
			stepBase.setLastStep ();
		}
	}
	
	public override string getCurText()
	{
		if(m_index == -1)
		{
			return string.Empty;
		}
		
		string front = string.Empty;
		
		for(int i=0; i<=m_index && i<m_stepTextElements.Count; i++)
		{
			StepBase stepBase = m_stepTextElements[i] as StepBase;
			
			StepText stepTextElement = stepBase as StepText;
			if(stepTextElement != null)
			{
				front += stepTextElement.getCurText();
			}
			
			StepElement stepElement = stepBase as StepElement;
			if(stepElement != null)
			{
				front += stepElement.getCurText ();
			}
			
		}								
		
		// Color elements are written as <color=#hex>...</color>; every other element writes its
		// own start and end symbols around the children shown so far.
		if(StepTextRoot.IsColor(m_startSymbol))
		{
			string color = StepTextRoot.GetColorBySymbol(m_startSymbol);
			
			front = "<color=#"+color+">" + front + "</color>";
		}
		else
		{
			front = m_startSymbol + front + m_endSymbol;
		}
		
		return front;
	}
	
	public StepBase getLastStepElement()
	{
		if(m_stepTextElements.Count == 0)
		{
			return null;
		}
		
		return m_stepTextElements[m_stepTextElements.Count-1] as StepBase;
	}
}

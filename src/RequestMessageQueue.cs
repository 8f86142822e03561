/*
 * Holds RequestMessage objects in a list and hands them out first in, first out, one per Update
 * call, by calling each message's Execute with this queue. When SandyCore.RequestMessageQueueBool
 * is true, push, Count, Update and clear all lock on the queue object itself. Otherwise the list
 * is used with no lock.
 */
using System;
using System.Collections.Generic;

public class RequestMessageQueue
{
	public delegate void QueueCallback(IRequestMessage f,object obj);
	public QueueCallback queueFun;
	public string name;
	private List<RequestMessage> m_Event = new List<RequestMessage>();
	public IRequestMessageQueue target;
	public RequestMessageQueue(IRequestMessageQueue d) : base() {
		target = d;
	}
	public void push(RequestMessage st)
	{
		if(SandyCore.RequestMessageQueueBool){
			lock(this){
				m_Event.Add(st);
			}
		}else{
			m_Event.Add(st);
		}
	}
	public int Count
	{
		get
		{
			if(SandyCore.RequestMessageQueueBool){
				lock(this){
					return m_Event.Count;
				}
			}
			return m_Event.Count;
		}
	}

	public void Update ()
	{
		if(SandyCore.RequestMessageQueueBool){
			lock(this){
				if(Count > 0)
				{
					// Only the front message is taken, so a queue of five needs five Update calls
					// to drain.
					RequestMessage evt = m_Event[0];
					try{
						if(m_Event.Count > 0){
							m_Event.RemoveAt(0);
						}
					}catch(Exception){
					}
                    if (evt != null)
					{
						// Execute runs while the lock is still held, so in locked mode a push from
						// another thread waits until the message finishes.
						evt.Execute(this);
					}
				}

			}
		}else{
			if(Count > 0)
			{
				RequestMessage evt = m_Event[0];
				try{
					if(m_Event.Count > 0){
						m_Event.RemoveAt(0);
					}
				}catch(Exception){
				}
				if (evt != null)
				{
					evt.Execute(this);
				}
			}
		}
	}
	
	public void clear()
	{
		if(SandyCore.RequestMessageQueueBool){
			lock(this){
				m_Event.Clear();
			}
		}else{
			m_Event.Clear();
		}
	}
	
}

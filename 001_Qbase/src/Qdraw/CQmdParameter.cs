/*
 * Holds three strings, an id, a description and a value, that start empty and return to empty on
 * reset. It owns nothing native, so disposal only suppresses finalization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Qdraw
{
	public class CQmdParameter : System.IDisposable
	{
		public CQmdParameter()
		{
			string text = "";
			this.m_id = text;
			this.m_desc = text;
			this.m_value = text;
		}

		// Destructor
		void Destroy() 
		{
			
		}

		/// <summary>
		/// The setters accept null; reset restores empty strings.
		/// </summary>
		public void reset()
		{
			this.m_id= "";
			this.m_desc= "";
			this.m_value= "";
		}

		public string id
		{
			get
			{
				return this.m_id;
			}
			set
			{
				this.m_id = value;
			}
		}

		public string desc
		{
			get
			{
				return this.m_desc;
			}
			set
			{
				this.m_desc = value;
			}
		}

		public string value
		{
			get
			{
				return this.m_value;
			}
			set
			{
				this.m_value = value;
			}
		}
		
		void FinalizeInstance()
		{
		}

		/// <summary>
		/// Both branches call methods with empty bodies, so disposing changes no state.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				Destroy();
			} else {
				FinalizeInstance();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}		
		

		
		// m_id-string
		protected string m_id;
		// desc-string
		protected string m_desc;
		// value-string
		protected string m_value;
	}
}

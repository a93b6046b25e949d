using System.Runtime.InteropServices;
using System.Threading;

namespace DorleNex
{
	#region Event interface
	
	/// <summary>
	/// The provider's other part: each event of _IGardavanPracticalPrinterEvents_Event hands its
	/// handler to the add_/remove_ method of the same name.
	/// </summary>
	internal sealed partial class _IGardavanPracticalPrinterEvents_EventProvider
	{
		event _IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler _IGardavanPracticalPrinterEvents_Event.DisplayModemLineStatus
		{
			add { add_DisplayModemLineStatus(value); }
			remove { remove_DisplayModemLineStatus(value); }
		}
		
		event _IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler _IGardavanPracticalPrinterEvents_Event.DisplayPrinterStatus
		{
			add { add_DisplayPrinterStatus(value); }
			remove { remove_DisplayPrinterStatus(value); }
		}
		
		event _IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler _IGardavanPracticalPrinterEvents_Event.DisplayPrintCounter
		{
			add { add_DisplayPrintCounter(value); }
			remove { remove_DisplayPrintCounter(value); }
		}
		
		event _IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler _IGardavanPracticalPrinterEvents_Event.DisplayTicketPrintDone
		{
			add { add_DisplayTicketPrintDone(value); }
			remove { remove_DisplayTicketPrintDone(value); }
		}
		
		event _IGardavanPracticalPrinterEvents_DisplayErrorEventHandler _IGardavanPracticalPrinterEvents_Event.DisplayError
		{
			add { add_DisplayError(value); }
			remove { remove_DisplayError(value); }
		}
		
		event _IGardavanPracticalPrinterEvents_TicketRemovedEventHandler _IGardavanPracticalPrinterEvents_Event.TicketRemoved
		{
			add { add_TicketRemoved(value); }
			remove { remove_TicketRemoved(value); }
		}
		
		/// <summary>
		/// Called by Dispose: detaches every handler still held, under the same lock as the add_
		/// and remove_ methods, and releases the connection point as removing the last handler does.
		/// </summary>
		public void Finalize()
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint != null)
				{
					foreach (_IGardavanPracticalPrinterEvents_SinkHelper aSink in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	};
	
	#endregion
}

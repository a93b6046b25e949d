/*
 * Declares the managed side of a COM printer object: the interfaces and coclasses callers create
 * and call, the dispatch interface the object raises its six events through, and the code that
 * turns those COM events into .NET delegate calls. Subscribing to an event on the printer goes to
 * the event provider, which finds the connection point for _IGardavanPracticalPrinterEvents on
 * first use and then advises one sink helper per handler. When the object fires an event through
 * IDispatch, each advised helper receives the call and forwards it to the delegate it holds, if
 * any. Removing handlers unadvises their helpers, and removing the last one releases the
 * connection point so the next subscription starts over. The enums at the end give names to sets
 * of integer codes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace DorleNex
{
	#region Event interface
	
	/// <summary>
	/// The interface the COM object calls back on. Because it is IDispatch-only, calls arrive by
	/// DispId rather than by vtable slot, so each DispId below must stay paired with the method for
	/// that event. Its GUID is what Init passes to FindConnectionPoint.
	/// </summary>
	[ComImport,
	InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch), 
	TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable), 
	GuidAttribute("5C4F20F2-B748-4C1E-9CAC-4F6B19C4AC44")]
	public interface _IGardavanPracticalPrinterEvents
	{
		/// <summary>
		/// Arrives as a 32-bit int status plus a BSTR description. DisplayPrinterStatus below has
		/// the same shape.
		/// </summary>
		[DispId(1)]
		void DisplayModemLineStatus([In, MarshalAs(UnmanagedType.I4)] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Statusdescription);
		[DispId(2)]
		void DisplayPrinterStatus([In, MarshalAs(UnmanagedType.I4)] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Statusdescription);
		/// <summary>
		/// Auftragsnummer and Count both arrive as 32-bit ints, in that order.
		/// </summary>
		[DispId(3)]
		void DisplayPrintCounter([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer, [In, MarshalAs(UnmanagedType.I4)] int Count);
		[DispId(4)]
		void DisplayTicketPrintDone([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer);
		[DispId(5)]
		void DisplayError([In, MarshalAs(UnmanagedType.I4)] int ErrorNo, [In, MarshalAs(UnmanagedType.BStr)] string Description);
		/// <summary>
		/// Takes no arguments, so its delegate and its sink method have empty parameter lists.
		/// </summary>
		[DispId(6)]
		void TicketRemoved();
	}
	
	/// <summary>
	/// ComVisible(false) keeps these delegate types out of what COM sees. Each one mirrors the
	/// parameters and marshaling of the event method with the same name, and the sink helper passes
	/// the arguments through unchanged.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IGardavanPracticalPrinterEvents_DisplayErrorEventHandler ([In, MarshalAs(UnmanagedType.I4)] int ErrorNo, [In, MarshalAs(UnmanagedType.BStr)] string Description);
	[ComVisible(false)]
	public delegate void _IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler ([In, MarshalAs(UnmanagedType.I4)] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Statusdescription);
	[ComVisible(false)]
	public delegate void _IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler ([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer, [In, MarshalAs(UnmanagedType.I4)] int Count);
	[ComVisible(false)]
	public delegate void _IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler ([In, MarshalAs(UnmanagedType.I4)] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Statusdescription);
	[ComVisible(false)]
	public delegate void _IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler ([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer);
	[ComVisible(false)]
	public delegate void _IGardavanPracticalPrinterEvents_TicketRemovedEventHandler ();
	
	/// <summary>
	/// The events of the printer object. A runtime finds the provider that carries them through
	/// the ComEventInterface attribute.
	/// </summary>
	[ComEventInterface(typeof(_IGardavanPracticalPrinterEvents), typeof(_IGardavanPracticalPrinterEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IGardavanPracticalPrinterEvents_Event
	{
		/// <summary>
		/// Adding or removing a handler on the coclass goes through the provider's add_ or remove_
		/// method with this event's name.
		/// </summary>
		event _IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler DisplayModemLineStatus;
		event _IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler DisplayPrinterStatus;
		event _IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler DisplayPrintCounter;
		event _IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler DisplayTicketPrintDone;
		event _IGardavanPracticalPrinterEvents_DisplayErrorEventHandler DisplayError;
		event _IGardavanPracticalPrinterEvents_TicketRemovedEventHandler TicketRemoved;
	}
	
	/// <summary>
	/// One instance is created for each subscribed handler and passed to Advise as the COM sink. It
	/// implements all six event methods because the connection point calls every advised sink. Each
	/// add_ method in the provider sets only one delegate field on its new helper, so the other
	/// five methods of that helper do nothing. ClassInterfaceType.None means COM sees only the
	/// implemented event interface.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
	public sealed class _IGardavanPracticalPrinterEvents_SinkHelper : _IGardavanPracticalPrinterEvents
	{   
		public _IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler    m_DisplayModemLineStatusDelegate = null;
		public _IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler    m_DisplayPrinterStatusDelegate = null;
		public _IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler    m_DisplayPrintCounterDelegate = null;
		public _IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler    m_DisplayTicketPrintDoneDelegate = null;
		public _IGardavanPracticalPrinterEvents_DisplayErrorEventHandler    m_DisplayErrorDelegate = null;
		public _IGardavanPracticalPrinterEvents_TicketRemovedEventHandler    m_TicketRemovedDelegate = null;
		/// <summary>
		/// Zero until Advise writes the real value through the out parameter in an add_ method.
		/// </summary>
		public int m_dwCookie = 0;
		public void DisplayModemLineStatus([In, MarshalAs(UnmanagedType.I4)] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Statusdescription)
		{
			// Null when this helper was created for a different event, so the call is dropped
			// here.
			if (m_DisplayModemLineStatusDelegate != null)
				m_DisplayModemLineStatusDelegate(Status, Statusdescription);
		}
		public void DisplayPrinterStatus([In, MarshalAs(UnmanagedType.I4)] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Statusdescription)
		{
			if (m_DisplayPrinterStatusDelegate != null)
				m_DisplayPrinterStatusDelegate(Status, Statusdescription);
		}
		public void DisplayPrintCounter([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer, [In, MarshalAs(UnmanagedType.I4)] int Count)
		{
			if (m_DisplayPrintCounterDelegate != null)
				m_DisplayPrintCounterDelegate(Auftragsnummer, Count);
		}
		public void DisplayTicketPrintDone([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer)
		{
			if (m_DisplayTicketPrintDoneDelegate != null)
				m_DisplayTicketPrintDoneDelegate(Auftragsnummer);
		}
		public void DisplayError([In, MarshalAs(UnmanagedType.I4)] int ErrorNo, [In, MarshalAs(UnmanagedType.BStr)] string Description)
		{
			if (m_DisplayErrorDelegate != null)
				m_DisplayErrorDelegate(ErrorNo, Description);
		}
		public void TicketRemoved()
		{
			// TicketRemoved carries no data, and the null check skips helpers subscribed to the
			// other events.
			if (m_TicketRemovedDelegate != null)
				m_TicketRemovedDelegate();
		}
		/// <summary>
		/// Internal, so only code in this assembly creates helpers. Here that happens in the
		/// provider's add_ methods.
		/// </summary>
		internal _IGardavanPracticalPrinterEvents_SinkHelper()
		{
		}
	};
	
	internal sealed partial class _IGardavanPracticalPrinterEvents_EventProvider : _IGardavanPracticalPrinterEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor. Init uses it to look up the connection point each time the
		/// connection is set up again after the last handler was removed.
		/// </summary>
		private IConnectionPointContainer    m_ConnectionPointContainer;
		
		/// <summary>
		/// Holds the live sink helpers for all six events together, in subscription order. It is
		/// null before the first add and again after the last remove, which is why every remove_
		/// checks it for null first.
		/// </summary>
		private ArrayList    m_aEventSinkHelpers;
		
		/// <summary>
		/// Null means not connected. add_ calls Init when it sees null, and remove_ sets it back to
		/// null after releasing it when the last helper goes.
		/// </summary>
		private IConnectionPoint    m_ConnectionPoint = null;

		/// <summary>
		/// Called only under the lock and only while m_ConnectionPoint is null. It fetches the
		/// connection point for the event interface and starts a fresh, empty helper list. Calling
		/// it while helpers were still advised would replace the list and lose their cookies.
		/// </summary>
		private void Init()
		{
			// The events interface's GUID, taken from its Guid attribute. FindConnectionPoint
			// needs it as a ref argument.
			Guid g = typeof(_IGardavanPracticalPrinterEvents).GUID;
			// A failing HRESULT here becomes an exception, so the list below is not created,
			// m_ConnectionPoint stays null, and the next add_ tries Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}
		
		/// <summary>
		/// Subscribes one handler: it connects on first use, advises a new helper and records it.
		/// Adding the same delegate twice creates two helpers, so the handler runs twice for each
		/// event until it has been removed twice.
		/// </summary>
		public void add_DisplayModemLineStatus(_IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler d)
		{
			try
			{
				// Every add and remove method locks on this, so all twelve of them are serialized
				// while they share the helper list and the connection point.
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();
				_IGardavanPracticalPrinterEvents_SinkHelper helper = new _IGardavanPracticalPrinterEvents_SinkHelper();
				// Each handler gets its own sink helper and its own Advise cookie, so one COM
				// callback reaches only the delegate stored in that helper. Advise runs before the
				// helper is added to the list, so if Advise throws, nothing is recorded and the
				// lock is still released by the finally block. The cookie is kept in the helper
				// because Unadvise needs it to detach exactly this sink.
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DisplayModemLineStatusDelegate = d;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Unsubscribes the first helper whose delegate for this event equals d. A d that was never
		/// added, or a null d, matches nothing, and the call has no effect. Example: add A to
		/// DisplayModemLineStatus and B to DisplayError, giving two helpers. Removing A sees
		/// HelperCount 2, removes index 0 and unadvises it, but keeps the connection point.
		/// Removing B then sees HelperCount 1 and also releases the connection point and drops the
		/// list.
		/// </summary>
		public void remove_DisplayModemLineStatus(_IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// Counted before removal, across the helpers of all six events, so 1 here
					// means the match is the last helper of any kind.
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IGardavanPracticalPrinterEvents_SinkHelper aSink = (_IGardavanPracticalPrinterEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (aSink.m_DisplayModemLineStatusDelegate != null && aSink.m_DisplayModemLineStatusDelegate.Equals(d))
						{
							// The list shrinks here, which is why the loop breaks right after
							// instead of going on with shifted indices.
							m_aEventSinkHelpers.RemoveAt(i);
							// The cookie still comes from aSink, which is held locally after its
							// removal from the list.
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (HelperCount == 1)
							{
								// Drops the wrapper's reference to the connection point. Nulling
								// both fields makes the next add_ call Init again.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same steps as add_DisplayModemLineStatus, except that d goes into the printer status
		/// field of its own helper.
		/// </summary>
		public void add_DisplayPrinterStatus(_IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();
				_IGardavanPracticalPrinterEvents_SinkHelper helper = new _IGardavanPracticalPrinterEvents_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DisplayPrinterStatusDelegate = d;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same search as remove_DisplayModemLineStatus, but it matches only on the printer status
		/// delegate, so a handler subscribed to another event is never removed here.
		/// </summary>
		public void remove_DisplayPrinterStatus(_IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IGardavanPracticalPrinterEvents_SinkHelper aSink = (_IGardavanPracticalPrinterEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (aSink.m_DisplayPrinterStatusDelegate != null && aSink.m_DisplayPrinterStatusDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same steps as the other add_ methods. The helper forwards only DisplayPrintCounter
		/// calls.
		/// </summary>
		public void add_DisplayPrintCounter(_IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();
				_IGardavanPracticalPrinterEvents_SinkHelper helper = new _IGardavanPracticalPrinterEvents_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DisplayPrintCounterDelegate = d;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Matches only on the print counter delegate. The last-helper check still counts helpers
		/// of every event.
		/// </summary>
		public void remove_DisplayPrintCounter(_IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IGardavanPracticalPrinterEvents_SinkHelper aSink = (_IGardavanPracticalPrinterEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (aSink.m_DisplayPrintCounterDelegate != null && aSink.m_DisplayPrintCounterDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same steps as the other add_ methods. The helper forwards only DisplayTicketPrintDone
		/// calls.
		/// </summary>
		public void add_DisplayTicketPrintDone(_IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();
				_IGardavanPracticalPrinterEvents_SinkHelper helper = new _IGardavanPracticalPrinterEvents_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DisplayTicketPrintDoneDelegate = d;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Matches only on the print-done delegate. The first match is removed and the search
		/// stops.
		/// </summary>
		public void remove_DisplayTicketPrintDone(_IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IGardavanPracticalPrinterEvents_SinkHelper aSink = (_IGardavanPracticalPrinterEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (aSink.m_DisplayTicketPrintDoneDelegate != null && aSink.m_DisplayTicketPrintDoneDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same steps as the other add_ methods. The helper forwards only DisplayError calls.
		/// </summary>
		public void add_DisplayError(_IGardavanPracticalPrinterEvents_DisplayErrorEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();
				_IGardavanPracticalPrinterEvents_SinkHelper helper = new _IGardavanPracticalPrinterEvents_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DisplayErrorDelegate = d;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Matches only on the error delegate. Removing a delegate that was never added leaves
		/// everything as it was.
		/// </summary>
		public void remove_DisplayError(_IGardavanPracticalPrinterEvents_DisplayErrorEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IGardavanPracticalPrinterEvents_SinkHelper aSink = (_IGardavanPracticalPrinterEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (aSink.m_DisplayErrorDelegate != null && aSink.m_DisplayErrorDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Same steps as the other add_ methods. The helper forwards only TicketRemoved calls.
		/// </summary>
		public void add_TicketRemoved(_IGardavanPracticalPrinterEvents_TicketRemovedEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();
				_IGardavanPracticalPrinterEvents_SinkHelper helper = new _IGardavanPracticalPrinterEvents_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_TicketRemovedDelegate = d;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Matches only on the ticket removed delegate. If this is the last helper of any event,
		/// the connection point is released.
		/// </summary>
		public void remove_TicketRemoved(_IGardavanPracticalPrinterEvents_TicketRemovedEventHandler d)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IGardavanPracticalPrinterEvents_SinkHelper aSink = (_IGardavanPracticalPrinterEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (aSink.m_TicketRemovedDelegate != null && aSink.m_TicketRemovedDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Only stores the container, and no connection point is looked up until the first handler
		/// is added. The cast queries the object for IConnectionPointContainer and throws
		/// InvalidCastException if the object lacks that interface.
		/// </summary>
		public _IGardavanPracticalPrinterEvents_EventProvider (object objClass)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) objClass ;
		}
		
		/// <summary>
		/// Calls Finalize directly, then GC.SuppressFinalize so the collector does not run the
		/// finalizer again for this object.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	};
	#endregion
	
	#region Managed interface definitions
	
	/// <summary>
	/// The dual interface callers use to drive the printer. Calls through it go by vtable slot in
	/// declaration order, so the methods must not be reordered. The DispIds serve callers that bind
	/// late through IDispatch.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("F02240A9-3922-466E-9664-BBB55E27EDF4")]
	public interface IGardavanPracticalPrinter
	{
		
		/// <summary>
		/// InitializeObject and InitializeObjectEx are separate entry points, and only the Ex form
		/// takes its settings as a GardavanPracticalPrinterInitParam object.
		/// </summary>
		[DispId(1)]
		void InitializeObject();

		/// <summary>
		/// Returns an int and also writes Statusdescription through the ref BSTR, so the caller's
		/// string variable may hold a different value on return.
		/// </summary>
		[DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int get_PracticalPrinterStatus([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Statusdescription);
		
		/// <summary>
		/// pUnk is marshaled as a bare IUnknown pointer, so this declaration does not restrict its
		/// type. PrintText takes its argument the same way.
		/// </summary>
		[DispId(5)]
		void QueueTicket([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
		
		[DispId(6)]
		void FinishObject();
		
		/// <summary>
		/// Kassennummer and Auftragsnummer are passed as 32-bit ints in that order. StopPrinting
		/// takes the same pair.
		/// </summary>
		[DispId(8)]
		void PrintAllTickets([In, MarshalAs(UnmanagedType.I4)] int Kassennummer, [In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer);
		
		[DispId(10)]
		void StopPrinting([In, MarshalAs(UnmanagedType.I4)] int Kassennummer, [In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer);
		
		[DispId(11)]
		void FormFeedWithCut();
		
		[DispId(12)]
		void PrintText([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
		
		/// <summary>
		/// Marshaled as an interface pointer to the init parameter object, which callers create
		/// with new.
		/// </summary>
		[DispId(13)]
		void InitializeObjectEx([In, MarshalAs(UnmanagedType.Interface)] GardavanPracticalPrinterInitParam Param);
	}
	
	/// <summary>
	/// The interface callers create the printer through: new GardavanPracticalPrinter() creates
	/// the coclass.
	/// </summary>
	[ComImport]
	[Guid("F02240A9-3922-466E-9664-BBB55E27EDF4")]
	[CoClass(typeof(GardavanPracticalPrinterClass))]
	public interface GardavanPracticalPrinter : IGardavanPracticalPrinter, _IGardavanPracticalPrinterEvents_Event
	{
	}
	
	/// <summary>
	/// The parameter object InitializeObjectEx takes, created with new GardavanPracticalPrinterInitParam().
	/// </summary>
	[ComImport]
	[Guid("6B1E2D4A-93C7-4F5E-A0D8-2C7B94E1F356")]
	[CoClass(typeof(GardavanPracticalPrinterInitParamClass))]
	public interface GardavanPracticalPrinterInitParam
	{
	}
	#endregion

	#region Interface definitions
	
	/// <summary>
	/// Declared IUnknown-only, so calls bind by vtable position, the DispIds play no part, and the
	/// order of the members here fixes each slot.
	/// </summary>
	[ComImport, Guid("83F5F0DB-AD6E-40F4-8FDC-17643DF421BC"), TypeLibType(TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGardavanPracticalprinterIntern
	{
		[DispId(2)]
		void NotifyModemStatus();
		[DispId(3)]
		void HandleIncomingData([In] byte Data);
		[DispId(4)]
		void SendStatusRequest();
		[DispId(5)]
		void SetPracticalPrinterStatus([In, MarshalAs(UnmanagedType.I4)] int Status);
		/// <summary>
		/// Auftragsnummer and Counter go as two 32-bit ints, in that order.
		/// </summary>
		[DispId(6)]
		void PutTicketPrintCounter([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer, [In, MarshalAs(UnmanagedType.I4)] int Counter);
		[DispId(7)]
		void PutTicketPrintDone([In, MarshalAs(UnmanagedType.I4)] int Jobnumber);
		[DispId(8)]
		void Fire_TicketRemovedI();
	}

	#endregion

	#region CoClass interface implementation

	/// <summary>
	/// The coclass that creating a printer object instantiates. ComSourceInterfaces ties its events
	/// to _IGardavanPracticalPrinterEvents, so subscribing to an event on this class goes through
	/// the event provider above.
	/// </summary>
	[ComImport, Guid("43F5B64A-B045-49EB-ACF7-0A04FD37B2B6")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(_IGardavanPracticalPrinterEvents))]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class GardavanPracticalPrinterClass : IGardavanPracticalPrinter, GardavanPracticalPrinter, IGardavanPracticalprinterIntern, _IGardavanPracticalPrinterEvents_Event
	{
		/// <summary>
		/// These extern members have no managed body. MethodCodeType.Runtime with InternalCall
		/// makes the runtime route each call into the COM object through the matching interface.
		/// </summary>
		[DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void InitializeObject();

		[DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int get_PracticalPrinterStatus([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Statusdescription);
		
		[DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void QueueTicket([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
		
		[DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FinishObject();
		
		[DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PrintAllTickets([In, MarshalAs(UnmanagedType.I4)] int Kassennummer, [In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer);
		
		[DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void StopPrinting([In, MarshalAs(UnmanagedType.I4)] int Kassennummer, [In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer);
		
		[DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FormFeedWithCut();
		
		[DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PrintText([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
		
		[DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void InitializeObjectEx([In, MarshalAs(UnmanagedType.Interface)] GardavanPracticalPrinterInitParam Param);
		
        /// <summary>
        /// The members of IGardavanPracticalprinterIntern carry no DispId here. They are reached
        /// through that IUnknown interface's vtable order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void NotifyModemStatus();
		
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void HandleIncomingData([In] byte Data);
		
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SendStatusRequest();
		
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetPracticalPrinterStatus([In, MarshalAs(UnmanagedType.I4)] int Status);
		
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PutTicketPrintCounter([In, MarshalAs(UnmanagedType.I4)] int Auftragsnummer, [In, MarshalAs(UnmanagedType.I4)] int Counter);
		
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PutTicketPrintDone([In, MarshalAs(UnmanagedType.I4)] int Jobnumber);
		
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Fire_TicketRemovedI();
		
		/// <summary>
		/// Extern events: adding and removing handlers goes through the event provider that
		/// ComEventInterface names.
		/// </summary>
		public virtual extern event _IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler DisplayModemLineStatus;
		public virtual extern event _IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler DisplayPrinterStatus;
		public virtual extern event _IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler DisplayPrintCounter;
		public virtual extern event _IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler DisplayTicketPrintDone;
		public virtual extern event _IGardavanPracticalPrinterEvents_DisplayErrorEventHandler DisplayError;
		public virtual extern event _IGardavanPracticalPrinterEvents_TicketRemovedEventHandler TicketRemoved;
	}
	
	/// <summary>
	/// The coclass that creating an init parameter object instantiates.
	/// </summary>
	[ComImport, Guid("D47A8C13-5E2B-4A96-B1F0-7E3C6A95D821")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class GardavanPracticalPrinterInitParamClass : GardavanPracticalPrinterInitParam
	{
	}
	
	#endregion

	/// <summary>
	/// Consecutive values from 513 through 525. An int outside that range still casts to this enum,
	/// but it has no name.
	/// </summary>
	public enum FunctionResults
	{
		FR_INVALID_TICKETNUMBER = 513,
		FR_INVALID_XCOORDINATE = 514,
		FR_INVALID_YCOORDINATE = 515,
		FR_CREATE_STATUSTHREAD_FAILED = 516,
		FR_CREATE_READTHREAD_FAILED = 517,
		FR_CREATE_TIMERTHREAD_FAILED = 518,
		FR_INVALID_CHECKNUMBER = 519,
		FR_INVALID_DEVICENUMBER = 520,
		FR_TOO_MUCH_TICKETS = 521,
		FR_CREATE_WRITETHREAD_FAILED = 522,
		FR_GET_PARAMETER_FAILED = 523,
		FR_COMARSHALINTERTHREADINTERFACEINSTREAM_FAILED = 524,
		FR_COMPORT_INIT_FAILED = 525,
	}
	
	/// <summary>
	/// Error codes run from 0 for success up to 11.
	/// </summary>
	public enum OBJErrorTypes
	{
		OBJ_OK = 0,
		OBJ_CREATEFILEFAILED = 1,
		OBJ_GETCOMMSTATEFAILED = 2,
		OBJ_SETCOMMSTATEFAILED = 3,
		OBJ_READFILEFAILED = 4,
		OBJ_WORKTHREADEXECUTIONFAILED = 5,
		OBJ_CREATETHREADFAILED = 6,
		OBJ_UNINITIALIZED = 7,
		OBJ_SETCOMMMASKFAILED = 8,
		OBJ_GETMODEMSTATUSFAILED = 9,
		OBJ_COMPORTINITIALIZEFAILED = 10,
		OBJ_WORKTHREADTERMINATED = 11,
	}
	
	/// <summary>
	/// Values run from 0 to 6. PS_ONLINE is 0, so a default-initialized field of this type reads as
	/// PS_ONLINE.
	/// </summary>
	public enum PracticalPrinterStatus
	{
		PS_ONLINE = 0,
		PS_OUT_OF_PAPER = 1,
		PS_PAPERJAM = 2,
		PS_OFFLINE = 3,
		PS_SYSTEMFAILURE = 4,
		PS_LOW_PAPER_CONDITION = 5,
		PS_NO_ANSWER = 6,
	}
	
	/// <summary>
	/// Two members, and CFT_NORMAL is the default value 0.
	/// </summary>
	public enum tagCOM_FONT
	{
		CFT_NORMAL = 0,
		CFT_FONT13 = 1,
	}
	
	/// <summary>
	/// Five members numbered 0 to 4 in the order listed. CPA_NO is the default value.
	/// </summary>
	public enum tagCOM_PARITY
	{
		CPA_NO = 0,
		CPA_ODD = 1,
		CPA_EVEN = 2,
		CPA_MARK = 3,
		CPA_SPACE = 4,
	}
}

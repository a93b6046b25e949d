/*
 * Tests the printer through its public calls and its events. xUnit builds a new instance for each
 * test, so every test gets its own printer, event provider and received list. Handlers record each
 * event as a short string in received, and the tests compare the whole sequence, so order and
 * count both matter. Dispose disposes the provider, which detaches any handlers still held, and
 * then releases the printer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using DorleNex;
using Xunit;

namespace DorleNex.Tests
{
	/// <summary>
	/// Drives the library as a caller does, against the stand-in service in stubs/. Mono does not
	/// create the event provider, so each test creates it from the ComEventInterface attribute
	/// with the printer, as .NET Framework's runtime does.
	/// </summary>
	public class PrinterTests : IDisposable
	{
		readonly GardavanPracticalPrinter printer = new GardavanPracticalPrinter();
		readonly _IGardavanPracticalPrinterEvents_Event events;
		/// <summary>
		/// Each entry starts with the event name and is followed by its arguments, for example
		/// "PrintCounter 42 1".
		/// </summary>
		readonly List<string> received = new List<string>();

		public PrinterTests()
		{
			var attribute = (ComEventInterfaceAttribute)typeof(_IGardavanPracticalPrinterEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
			events = (_IGardavanPracticalPrinterEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { printer }, null);
		}

		public void Dispose()
		{
			((IDisposable)events).Dispose();
			Marshal.ReleaseComObject(printer);
		}

		/// <summary>
		/// This is the same object cast to its internal interface; its calls raise events directly,
		/// without any printing.
		/// </summary>
		IGardavanPracticalprinterIntern Intern => (IGardavanPracticalprinterIntern)printer;

		void SubscribeAll()
		{
			events.DisplayModemLineStatus += (status, text) => received.Add($"ModemLineStatus {status} {text}");
			events.DisplayPrinterStatus += (status, text) => received.Add($"PrinterStatus {status} {text}");
			events.DisplayPrintCounter += (auftrag, count) => received.Add($"PrintCounter {auftrag} {count}");
			events.DisplayTicketPrintDone += auftrag => received.Add($"TicketPrintDone {auftrag}");
			events.DisplayError += (error, text) => received.Add($"Error {error} {text}");
			events.TicketRemoved += () => received.Add("TicketRemoved");
		}

		[Fact]
		public void InitializeObjectOpensThePrinterAndFinishObjectClosesIt()
		{
			// Subscribing first records the status raised by InitializeObject (0 online) and the
			// one raised by FinishObject (3 offline).
			SubscribeAll();
			printer.InitializeObject();
			printer.FinishObject();
			Assert.Equal(new[] { "PrinterStatus 0 online", "PrinterStatus 3 offline" }, received);
		}

		[Fact]
		public void InitializeObjectExTakesAParameterObjectAndRefusesNone()
		{
			SubscribeAll();
			printer.InitializeObjectEx(new GardavanPracticalPrinterInitParam());
			Assert.Equal(new[] { "PrinterStatus 0 online" }, received);
			var error = Assert.Throws<COMException>(() => printer.InitializeObjectEx(null));
			// The expected HRESULT is 0x80040000, the failure bit plus the interface facility,
			// OR'd with the FunctionResults value in the low bits.
			Assert.Equal(unchecked((int)0x80040000) | (int)FunctionResults.FR_GET_PARAMETER_FAILED, error.ErrorCode);
		}

		[Fact]
		public void PracticalPrinterStatusGivesTheCodeAndItsText()
		{
			string description = null;
			Assert.Equal((int)PracticalPrinterStatus.PS_OFFLINE, printer.get_PracticalPrinterStatus(ref description));
			Assert.Equal("offline", description);
			printer.InitializeObject();
			Assert.Equal((int)PracticalPrinterStatus.PS_ONLINE, printer.get_PracticalPrinterStatus(ref description));
			Assert.Equal("online", description);
		}

		[Fact]
		public void PrintAllTicketsCountsEachQueuedTicketAndEndsWithDone()
		{
			// InitializeObject runs before subscribing, so its online event is not recorded and
			// received holds only the print events.
			printer.InitializeObject();
			SubscribeAll();
			for (int i = 0; i < 3; i++)
				printer.QueueTicket(new object());
			// The till number 7 appears in no event; for order 42 each of the three tickets gives
			// one counter, 1 to 3, and then the done event.
			printer.PrintAllTickets(7, 42);
			Assert.Equal(new[] { "PrintCounter 42 1", "PrintCounter 42 2", "PrintCounter 42 3", "TicketPrintDone 42" }, received);
		}

		[Fact]
		public void StopPrintingDropsTheQueuedTickets()
		{
			printer.InitializeObject();
			SubscribeAll();
			printer.QueueTicket(new object());
			printer.QueueTicket(new object());
			printer.StopPrinting(7, 42);
			// The queue is empty after StopPrinting, but PrintAllTickets still raises
			// TicketPrintDone.
			printer.PrintAllTickets(7, 42);
			Assert.Equal(new[] { "TicketPrintDone 42" }, received);
		}

		[Fact]
		public void FormFeedWithCutAndPrintTextPrintOnAnOpenPrinter()
		{
			printer.InitializeObject();
			SubscribeAll();
			printer.FormFeedWithCut();
			printer.PrintText(new object());
			Assert.Empty(received);
		}

		[Fact]
		public void PrintingBeforeInitializeObjectFiresUninitializedError()
		{
			SubscribeAll();
			printer.QueueTicket(new object());
			printer.PrintAllTickets(7, 42);
			printer.FormFeedWithCut();
			printer.PrintText(new object());
			// Four calls give three error events.
			Assert.Equal(3, received.Count);
			// Each message is checked only for its prefix, the code followed by a space; the text
			// after it is not checked.
			Assert.All(received, e => Assert.StartsWith($"Error {(int)OBJErrorTypes.OBJ_UNINITIALIZED} ", e));
		}

		[Fact]
		public void QueueTicketRefusesNoTicket()
		{
			var error = Assert.Throws<COMException>(() => printer.QueueTicket(null));
			Assert.Equal(unchecked((int)0x80040000) | (int)FunctionResults.FR_INVALID_TICKETNUMBER, error.ErrorCode);
		}

		/// <summary>
		/// Also shows that each of the six handlers gets only its own event.
		/// </summary>
		[Fact]
		public void EachInternalCallEndsInItsEvent()
		{
			SubscribeAll();
			Intern.NotifyModemStatus();
			Intern.SetPracticalPrinterStatus((int)PracticalPrinterStatus.PS_LOW_PAPER_CONDITION);
			// This re-reports the current status, so "low paper" appears a second time in the
			// expected list.
			Intern.SendStatusRequest();
			// The byte is reported as the new status, 2, with its text "paper jam".
			Intern.HandleIncomingData((byte)PracticalPrinterStatus.PS_PAPERJAM);
			Intern.PutTicketPrintCounter(42, 2);
			Intern.PutTicketPrintDone(42);
			Intern.Fire_TicketRemovedI();
			Assert.Equal(new[] { "ModemLineStatus 0 line closed", "PrinterStatus 5 low paper", "PrinterStatus 5 low paper", "PrinterStatus 2 paper jam", "PrintCounter 42 2", "TicketPrintDone 42", "TicketRemoved" }, received);
		}

		[Fact]
		public void RemovingAHandlerLeavesTheOthersServedAndAnUnknownOneIsANoOp()
		{
			_IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler first = (auftrag, count) => received.Add("first");
			_IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler second = (auftrag, count) => received.Add("second");
			// Removing before any add, and removing first a second time, both do nothing; only
			// second is left to receive the event.
			events.DisplayPrintCounter -= first;
			events.DisplayPrintCounter += first;
			events.DisplayPrintCounter += second;
			events.DisplayPrintCounter -= first;
			events.DisplayPrintCounter -= first;
			Intern.PutTicketPrintCounter(42, 1);
			Assert.Equal(new[] { "second" }, received);
		}

		[Fact]
		public void RemovingTheLastHandlerReleasesTheConnectionPointAndTheNextIsServed()
		{
			_IGardavanPracticalPrinterEvents_TicketRemovedEventHandler handler = () => received.Add("removed");
			events.TicketRemoved += handler;
			// Removing the only handler empties the event; the add after that must work again, as
			// the second fire shows.
			events.TicketRemoved -= handler;
			Intern.Fire_TicketRemovedI();
			Assert.Empty(received);
			events.TicketRemoved += handler;
			Intern.Fire_TicketRemovedI();
			Assert.Equal(new[] { "removed" }, received);
		}

		[Fact]
		public void DisposeDetachesEveryHandler()
		{
			SubscribeAll();
			((IDisposable)events).Dispose();
			Intern.NotifyModemStatus();
			Intern.Fire_TicketRemovedI();
			Assert.Empty(received);
		}
	}
}

/*
 * Runs a print job from the console using the three integer arguments: the printer's event
 * provider is created by reflection, and console handlers are attached to its six events before
 * the printer is used. The steps then run in order: InitializeObject, a status line, queue the
 * tickets, PrintAllTickets, FormFeedWithCut, and another status line. The handlers are detached
 * before FinishObject, so the events FinishObject raises are not printed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DorleNex.Example
{
	/// <summary>
	/// Drives the printer as a till program would:
	/// Interop.DorleNex.Example.exe Kassennummer Auftragsnummer Ticketanzahl
	/// </summary>
	static class Program
	{
		static void Main(string[] args)
		{
			// int.Parse throws if an argument is not a whole number, and fewer than three
			// arguments throws when the array is indexed.
			int kassennummer = int.Parse(args[0]), auftragsnummer = int.Parse(args[1]), ticketanzahl = int.Parse(args[2]);
			GardavanPracticalPrinter printer = new GardavanPracticalPrinter();
			
			// .NET Framework's runtime creates the event provider for += on the printer; Mono does
			// not, so it is created here from the ComEventInterface attribute, with the printer.
			var attribute = (ComEventInterfaceAttribute)typeof(_IGardavanPracticalPrinterEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
			// The binding flags include NonPublic, so a non-public constructor is also found; the
			// printer is passed as its only argument.
			var events = (_IGardavanPracticalPrinterEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { printer }, null);
			
			// The handlers are kept in locals so the same delegate instances can be given to -= at
			// the end; removing a handler the provider does not hold has no effect.
			_IGardavanPracticalPrinterEvents_DisplayModemLineStatusEventHandler modemLineStatus = (status, text) => Console.WriteLine($"DisplayModemLineStatus: {status} {text}");
			_IGardavanPracticalPrinterEvents_DisplayPrinterStatusEventHandler printerStatus = (status, text) => Console.WriteLine($"DisplayPrinterStatus: {status} {text}");
			_IGardavanPracticalPrinterEvents_DisplayPrintCounterEventHandler printCounter = (auftrag, count) => Console.WriteLine($"DisplayPrintCounter: Auftrag {auftrag}, ticket {count}");
			_IGardavanPracticalPrinterEvents_DisplayTicketPrintDoneEventHandler ticketPrintDone = auftrag => Console.WriteLine($"DisplayTicketPrintDone: Auftrag {auftrag}");
			_IGardavanPracticalPrinterEvents_DisplayErrorEventHandler error = (errorNo, text) => Console.WriteLine($"DisplayError: {errorNo} {text}");
			_IGardavanPracticalPrinterEvents_TicketRemovedEventHandler ticketRemoved = () => Console.WriteLine("TicketRemoved");
			events.DisplayModemLineStatus += modemLineStatus;
			events.DisplayPrinterStatus += printerStatus;
			events.DisplayPrintCounter += printCounter;
			events.DisplayTicketPrintDone += ticketPrintDone;
			events.DisplayError += error;
			events.TicketRemoved += ticketRemoved;
			
			// The handlers are attached before this call, so the status event raised when the
			// printer opens reaches the console.
			printer.InitializeObject();
			PrintStatus(printer);
			// A ticket is any COM object the service accepts; the stand-in takes any object.
			for (int i = 0; i < ticketanzahl; i++)
				printer.QueueTicket(new object());
			// Each queued ticket raises one DisplayPrintCounter event with a count starting at 1,
			// followed by one DisplayTicketPrintDone for auftragsnummer.
			printer.PrintAllTickets(kassennummer, auftragsnummer);
			printer.FormFeedWithCut();
			PrintStatus(printer);
			
			events.DisplayModemLineStatus -= modemLineStatus;
			events.DisplayPrinterStatus -= printerStatus;
			events.DisplayPrintCounter -= printCounter;
			events.DisplayTicketPrintDone -= ticketPrintDone;
			events.DisplayError -= error;
			events.TicketRemoved -= ticketRemoved;
			printer.FinishObject();
		}
		
		static void PrintStatus(GardavanPracticalPrinter printer)
		{
			string description = null;
			// The status code is returned and the text comes back through the ref parameter, for
			// example "offline" before InitializeObject.
			int status = printer.get_PracticalPrinterStatus(ref description);
			Console.WriteLine($"Status: {(PracticalPrinterStatus)status} ({description})");
		}
	}
}

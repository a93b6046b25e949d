/*
 * Stand-in for the Gardavan Practical ticket printer service, the COM server behind CLSID
 * 43F5B64A-B045-49EB-ACF7-0A04FD37B2B6, and for its printer, neither of which can be had here.
 * Built as stubs/libole32.so: Mono's COM activation on Linux calls CoCreateInstance from it.
 * The printer is a line of text on standard output for each thing it prints.
 * Vtables follow the declaration order of src/Interop.DorleNex.cs.
 */
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct Unk { void **vtbl; } Unk;
typedef HRESULT (*QueryFn)(void *, const GUID *, void **);
typedef uint32_t (*RefFn)(void *);
typedef HRESULT (*EventFn)(void *, intptr_t, intptr_t);

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define FR_ERROR(code) ((HRESULT)(0x80040000u | (code)))

enum { PS_ONLINE = 0, PS_OFFLINE = 3 };
enum { OBJ_UNINITIALIZED = 7, FR_INVALID_TICKETNUMBER = 513, FR_GET_PARAMETER_FAILED = 523 };
enum { EV_MODEMLINESTATUS = 1, EV_PRINTERSTATUS, EV_PRINTCOUNTER, EV_TICKETPRINTDONE, EV_ERROR, EV_TICKETREMOVED };

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID CLSID_GardavanPracticalPrinter = {0x43F5B64A, 0xB045, 0x49EB, {0xAC, 0xF7, 0x0A, 0x04, 0xFD, 0x37, 0xB2, 0xB6}};
static const GUID IID_IGardavanPracticalPrinter = {0xF02240A9, 0x3922, 0x466E, {0x96, 0x64, 0xBB, 0xB5, 0x5E, 0x27, 0xED, 0xF4}};
static const GUID IID_IGardavanPracticalprinterIntern = {0x83F5F0DB, 0xAD6E, 0x40F4, {0x8F, 0xDC, 0x17, 0x64, 0x3D, 0xF4, 0x21, 0xBC}};
static const GUID IID_IGardavanPracticalPrinterEvents = {0x5C4F20F2, 0xB748, 0x4C1E, {0x9C, 0xAC, 0x4F, 0x6B, 0x19, 0xC4, 0xAC, 0x44}};
static const GUID CLSID_GardavanPracticalPrinterInitParam = {0xD47A8C13, 0x5E2B, 0x4A96, {0xB1, 0xF0, 0x7E, 0x3C, 0x6A, 0x95, 0xD8, 0x21}};
static const GUID IID_GardavanPracticalPrinterInitParam = {0x6B1E2D4A, 0x93C7, 0x4F5E, {0xA0, 0xD8, 0x2C, 0x7B, 0x94, 0xE1, 0xF3, 0x56}};

static int same(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }
static HRESULT notimpl(void) { return E_NOTIMPL; }

/* A BSTR under Mono: a 4-byte length in bytes, the UTF-16 characters, a 16-bit 0. */
static uint16_t *bstr(const char *text)
{
	size_t n = strlen(text);
	char *mem = malloc(4 + 2 * n + 2);
	uint16_t *chars = (uint16_t *)(mem + 4);
	*(uint32_t *)mem = (uint32_t)(2 * n);
	for (size_t i = 0; i <= n; i++)
		chars[i] = (unsigned char)text[i];
	return chars;
}

static const char *status_text(int status)
{
	static const char *texts[] = {"online", "out of paper", "paper jam", "offline", "system failure", "low paper", "no answer"};
	return status >= 0 && status < 7 ? texts[status] : "unknown status";
}

/* The printer object: one vtable pointer for each interface, the connection point an object of its own. */
typedef struct { uint32_t cookie; Unk *sink; } Sink;
typedef struct Printer {
	void **printer, **intern, **container, **point;
	uint32_t refs, next_cookie;
	int open, status, ntickets, nsinks;
	Unk **tickets;
	Sink *sinks;
} Printer;

#define FROM(self, field) ((Printer *)((char *)(self) - offsetof(Printer, field)))

static uint32_t addref(Unk *u) { return ((RefFn)u->vtbl[1])(u); }
static uint32_t release(Unk *u) { return ((RefFn)u->vtbl[2])(u); }

static void drop_tickets(Printer *p)
{
	for (int i = 0; i < p->ntickets; i++)
		release(p->tickets[i]);
	p->ntickets = 0;
}

static void fire(Printer *p, int dispid, intptr_t a, intptr_t b)
{
	for (int i = 0; i < p->nsinks; i++)
		((EventFn)p->sinks[i].sink->vtbl[6 + dispid])(p->sinks[i].sink, a, b);
}

/* The BSTR an event carries stays this side's to free after the call. */
static void fire_text(Printer *p, int dispid, int code, const char *text)
{
	uint16_t *b = bstr(text);
	fire(p, dispid, code, (intptr_t)b);
	free((char *)b - 4);
}

static void print_line(const char *format, int a, int b, int c)
{
	printf(format, a, b, c);
	fflush(stdout);
}

static uint32_t hold(Printer *p) { return __atomic_add_fetch(&p->refs, 1, __ATOMIC_SEQ_CST); }

static HRESULT query(Printer *p, const GUID *iid, void **out)
{
	if (same(iid, &IID_IUnknown) || same(iid, &IID_IGardavanPracticalPrinter))
		*out = &p->printer;
	else if (same(iid, &IID_IGardavanPracticalprinterIntern))
		*out = &p->intern;
	else if (same(iid, &IID_IConnectionPointContainer))
		*out = &p->container;
	else {
		*out = NULL;
		return E_NOINTERFACE;
	}
	hold(p);
	return S_OK;
}

static uint32_t unref(Printer *p)
{
	uint32_t refs = __atomic_sub_fetch(&p->refs, 1, __ATOMIC_SEQ_CST);
	if (refs == 0) {
		drop_tickets(p);
		for (int i = 0; i < p->nsinks; i++)
			release(p->sinks[i].sink);
		free(p->tickets);
		free(p->sinks);
		free(p);
	}
	return refs;
}

#define UNKNOWN(field) \
	static HRESULT field##_query(void *self, const GUID *iid, void **out) { return query(FROM(self, field), iid, out); } \
	static uint32_t field##_addref(void *self) { return hold(FROM(self, field)); } \
	static uint32_t field##_release(void *self) { return unref(FROM(self, field)); }
UNKNOWN(printer)
UNKNOWN(intern)
UNKNOWN(container)

/* IGardavanPracticalprinterIntern: what the service's own threads call. */
static HRESULT NotifyModemStatus(void *self)
{
	Printer *p = FROM(self, intern);
	fire_text(p, EV_MODEMLINESTATUS, p->open, p->open ? "line open" : "line closed");
	return S_OK;
}

static HRESULT SetPracticalPrinterStatus(void *self, int32_t status)
{
	Printer *p = FROM(self, intern);
	p->status = status;
	fire_text(p, EV_PRINTERSTATUS, status, status_text(status));
	return S_OK;
}

static HRESULT HandleIncomingData(void *self, uint8_t data) { return SetPracticalPrinterStatus(self, data); }
static HRESULT SendStatusRequest(void *self) { return HandleIncomingData(self, (uint8_t)FROM(self, intern)->status); }

static HRESULT PutTicketPrintCounter(void *self, int32_t auftragsnummer, int32_t counter)
{
	fire(FROM(self, intern), EV_PRINTCOUNTER, auftragsnummer, counter);
	return S_OK;
}

static HRESULT PutTicketPrintDone(void *self, int32_t jobnumber)
{
	fire(FROM(self, intern), EV_TICKETPRINTDONE, jobnumber, 0);
	return S_OK;
}

static HRESULT Fire_TicketRemovedI(void *self)
{
	fire(FROM(self, intern), EV_TICKETREMOVED, 0, 0);
	return S_OK;
}

/* IGardavanPracticalPrinter: what callers call. */
static int uninitialized(Printer *p)
{
	if (!p->open)
		fire_text(p, EV_ERROR, OBJ_UNINITIALIZED, "printer not initialised");
	return !p->open;
}

static HRESULT InitializeObject(void *self)
{
	Printer *p = FROM(self, printer);
	p->open = 1;
	return SetPracticalPrinterStatus(&p->intern, PS_ONLINE);
}

static HRESULT get_PracticalPrinterStatus(void *self, uint16_t **statusdescription, int32_t *status)
{
	Printer *p = FROM(self, printer);
	*statusdescription = bstr(status_text(p->status));
	*status = p->status;
	return S_OK;
}

static HRESULT QueueTicket(void *self, Unk *ticket)
{
	Printer *p = FROM(self, printer);
	if (!ticket)
		return FR_ERROR(FR_INVALID_TICKETNUMBER);
	addref(ticket);
	p->tickets = realloc(p->tickets, (p->ntickets + 1) * sizeof *p->tickets);
	p->tickets[p->ntickets++] = ticket;
	return S_OK;
}

static HRESULT FinishObject(void *self)
{
	Printer *p = FROM(self, printer);
	drop_tickets(p);
	p->open = 0;
	return SetPracticalPrinterStatus(&p->intern, PS_OFFLINE);
}

static HRESULT PrintAllTickets(void *self, int32_t kassennummer, int32_t auftragsnummer)
{
	Printer *p = FROM(self, printer);
	if (uninitialized(p))
		return S_OK;
	for (int n = 1; n <= p->ntickets; n++) {
		print_line("printer: Kasse %d, Auftrag %d, ticket %d\n", kassennummer, auftragsnummer, n);
		PutTicketPrintCounter(&p->intern, auftragsnummer, n);
	}
	PutTicketPrintDone(&p->intern, auftragsnummer);
	drop_tickets(p);
	return S_OK;
}

static HRESULT StopPrinting(void *self, int32_t kassennummer, int32_t auftragsnummer)
{
	drop_tickets(FROM(self, printer));
	return S_OK;
}

static HRESULT FormFeedWithCut(void *self)
{
	if (!uninitialized(FROM(self, printer)))
		print_line("printer: form feed, cut\n", 0, 0, 0);
	return S_OK;
}

static HRESULT PrintText(void *self, Unk *text)
{
	if (!uninitialized(FROM(self, printer)))
		print_line("printer: text\n", 0, 0, 0);
	return S_OK;
}

static HRESULT InitializeObjectEx(void *self, Unk *param)
{
	return param ? InitializeObject(self) : FR_ERROR(FR_GET_PARAMETER_FAILED);
}

/* IConnectionPointContainer and the one connection point, for _IGardavanPracticalPrinterEvents. */
static HRESULT FindConnectionPoint(void *self, const GUID *iid, void **out)
{
	Printer *p = FROM(self, container);
	if (!same(iid, &IID_IGardavanPracticalPrinterEvents)) {
		*out = NULL;
		return CONNECT_E_NOCONNECTION;
	}
	*out = &p->point;
	hold(p);
	return S_OK;
}

static HRESULT point_query(void *self, const GUID *iid, void **out)
{
	if (!same(iid, &IID_IUnknown) && !same(iid, &IID_IConnectionPoint)) {
		*out = NULL;
		return E_NOINTERFACE;
	}
	*out = self;
	hold(FROM(self, point));
	return S_OK;
}
static uint32_t point_addref(void *self) { return hold(FROM(self, point)); }
static uint32_t point_release(void *self) { return unref(FROM(self, point)); }

static HRESULT Advise(void *self, Unk *unk, uint32_t *cookie)
{
	Printer *p = FROM(self, point);
	Unk *sink;
	HRESULT hr = ((QueryFn)unk->vtbl[0])(unk, &IID_IGardavanPracticalPrinterEvents, (void **)&sink);
	if (hr < 0)
		return hr;
	p->sinks = realloc(p->sinks, (p->nsinks + 1) * sizeof *p->sinks);
	p->sinks[p->nsinks].cookie = *cookie = ++p->next_cookie;
	p->sinks[p->nsinks++].sink = sink;
	return S_OK;
}

static HRESULT Unadvise(void *self, uint32_t cookie)
{
	Printer *p = FROM(self, point);
	for (int i = 0; i < p->nsinks; i++)
		if (p->sinks[i].cookie == cookie) {
			release(p->sinks[i].sink);
			memmove(&p->sinks[i], &p->sinks[i + 1], (--p->nsinks - i) * sizeof *p->sinks);
			return S_OK;
		}
	return CONNECT_E_NOCONNECTION;
}

static void *printer_vtbl[] = {printer_query, printer_addref, printer_release, notimpl, notimpl, notimpl, notimpl,
	InitializeObject, get_PracticalPrinterStatus, QueueTicket, FinishObject, PrintAllTickets, StopPrinting,
	FormFeedWithCut, PrintText, InitializeObjectEx};
static void *intern_vtbl[] = {intern_query, intern_addref, intern_release, NotifyModemStatus, HandleIncomingData,
	SendStatusRequest, SetPracticalPrinterStatus, PutTicketPrintCounter, PutTicketPrintDone, Fire_TicketRemovedI};
static void *container_vtbl[] = {container_query, container_addref, container_release, notimpl, FindConnectionPoint};
static void *point_vtbl[] = {point_query, point_addref, point_release, notimpl, notimpl, Advise, Unadvise, notimpl};

/* The init parameter object: nothing calls a member of it. */
typedef struct { void **vtbl; uint32_t refs; } InitParam;

static HRESULT param_query(void *self, const GUID *iid, void **out)
{
	if (!same(iid, &IID_IUnknown) && !same(iid, &IID_GardavanPracticalPrinterInitParam)) {
		*out = NULL;
		return E_NOINTERFACE;
	}
	*out = self;
	__atomic_add_fetch(&((InitParam *)self)->refs, 1, __ATOMIC_SEQ_CST);
	return S_OK;
}
static uint32_t param_addref(void *self) { return __atomic_add_fetch(&((InitParam *)self)->refs, 1, __ATOMIC_SEQ_CST); }
static uint32_t param_release(void *self)
{
	uint32_t refs = __atomic_sub_fetch(&((InitParam *)self)->refs, 1, __ATOMIC_SEQ_CST);
	if (refs == 0)
		free(self);
	return refs;
}
static void *param_vtbl[] = {param_query, param_addref, param_release};

HRESULT CoCreateInstance(const GUID *clsid, Unk *outer, uint32_t context, const GUID *iid, void **out)
{
	Unk *object;
	if (same(clsid, &CLSID_GardavanPracticalPrinter)) {
		Printer *p = calloc(1, sizeof *p);
		p->printer = printer_vtbl;
		p->intern = intern_vtbl;
		p->container = container_vtbl;
		p->point = point_vtbl;
		p->status = PS_OFFLINE;
		p->refs = 1;
		object = (Unk *)&p->printer;
	} else if (same(clsid, &CLSID_GardavanPracticalPrinterInitParam)) {
		InitParam *param = calloc(1, sizeof *param);
		param->vtbl = param_vtbl;
		param->refs = 1;
		object = (Unk *)param;
	} else {
		*out = NULL;
		return REGDB_E_CLASSNOTREG;
	}
	HRESULT hr = ((QueryFn)object->vtbl[0])(object, iid, out);
	release(object); /* the query's reference is the caller's; a failed one frees the object */
	return hr;
}

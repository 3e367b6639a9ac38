/* Stand-in for the COM runtime's class-object table (ole32.dll): a local server registers its
 * class factories here and the DriverAccess stand-in gets them back, all inside one process. */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

typedef struct { unsigned char bytes[16]; } GUID;
typedef unsigned long (*RefFn)(void *);

#define S_OK 0
#define E_INVALIDARG 0x80070057u
#define E_OUTOFMEMORY 0x8007000Eu
#define CO_E_OBJNOTREG 0x800401FBu
#define REGDB_E_CLASSNOTREG 0x80040154u
#define REGCLS_SUSPENDED 4

typedef struct { GUID clsid; void *unk; unsigned cookie; int suspended; } Entry;

static Entry *table;
static size_t count, capacity;
static unsigned next_cookie = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* IUnknown vtable: QueryInterface, AddRef, Release. */
static void call_ref(void *unk, int slot) { ((RefFn *)*(void **)unk)[slot](unk); }

unsigned CoRegisterClassObject(const GUID *clsid, void *unk, unsigned clsctx, unsigned flags, unsigned *cookie)
{
    if (!clsid || !unk || !cookie)
        return E_INVALIDARG;
    pthread_mutex_lock(&lock);
    if (count == capacity) {
        size_t grown = capacity ? capacity * 2 : 8;
        Entry *t = realloc(table, grown * sizeof(Entry));
        if (!t) { pthread_mutex_unlock(&lock); return E_OUTOFMEMORY; }
        table = t; capacity = grown;
    }
    call_ref(unk, 1);
    table[count] = (Entry){ *clsid, unk, next_cookie++, (flags & REGCLS_SUSPENDED) != 0 };
    *cookie = table[count++].cookie;
    pthread_mutex_unlock(&lock);
    return S_OK;
}

unsigned CoRevokeClassObject(unsigned cookie)
{
    void *unk = NULL;
    pthread_mutex_lock(&lock);
    for (size_t i = 0; i < count; i++)
        if (table[i].cookie == cookie) {
            unk = table[i].unk;
            table[i] = table[--count];
            break;
        }
    pthread_mutex_unlock(&lock);
    if (!unk)
        return CO_E_OBJNOTREG;
    call_ref(unk, 2);
    return S_OK;
}

unsigned CoResumeClassObjects(void)
{
    pthread_mutex_lock(&lock);
    for (size_t i = 0; i < count; i++)
        table[i].suspended = 0;
    pthread_mutex_unlock(&lock);
    return S_OK;
}

/* Hands out the latest active registration for the class, with a reference for the caller. */
unsigned CoGetClassObject(const GUID *clsid, unsigned clsctx, void *serverInfo, const GUID *iid, void **ppv)
{
    void *unk = NULL;
    if (!clsid || !ppv)
        return E_INVALIDARG;
    pthread_mutex_lock(&lock);
    for (size_t i = count; i-- > 0;)
        if (!table[i].suspended && memcmp(&table[i].clsid, clsid, sizeof(GUID)) == 0) {
            unk = table[i].unk;
            call_ref(unk, 1);
            break;
        }
    pthread_mutex_unlock(&lock);
    *ppv = unk;
    return unk ? S_OK : REGDB_E_CLASSNOTREG;
}

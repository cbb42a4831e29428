/*
 * Stand-in for the Windows COM runtime (ole32.dll), which these machines lack: the two calls that
 * activation needs, CoRegisterClassObject and CoCreateInstance, and a native connection point that
 * forwards to a managed one, so that Marshal.ReleaseComObject can release it as it releases the
 * component's own. The build links it as libole32.so beside the assemblies.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct Unknown { void **vtbl; } Unknown;

typedef uint32_t (*RefCount)(Unknown *self);
typedef HRESULT (*CreateInstance)(Unknown *self, Unknown *outer, const GUID *iid, void **result);

#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_OUTOFMEMORY ((HRESULT) 0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT) 0x80040154)
#define MAX_CLASSES 16

static struct { GUID clsid; Unknown *factory; } classes[MAX_CLASSES];
static int class_count;

HRESULT CoRegisterClassObject(const GUID *clsid, Unknown *factory, uint32_t context, uint32_t flags,
                              uint32_t *cookie)
{
    if (class_count == MAX_CLASSES)
        return E_OUTOFMEMORY;
    ((RefCount) factory->vtbl[1])(factory);
    classes[class_count].clsid = *clsid;
    classes[class_count].factory = factory;
    *cookie = ++class_count;
    return 0;
}

HRESULT CoCreateInstance(const GUID *clsid, Unknown *outer, uint32_t context, const GUID *iid,
                         void **result)
{
    for (int i = 0; i < class_count; i++)
    {
        if (memcmp(&classes[i].clsid, clsid, sizeof(GUID)) == 0)
        {
            Unknown *factory = classes[i].factory;
            return ((CreateInstance) factory->vtbl[3])(factory, outer, iid, result);
        }
    }
    *result = NULL;
    return REGDB_E_CLASSNOTREG;
}

typedef struct ConnectionPoint { void **vtbl; int32_t refs; Unknown *target; } ConnectionPoint;

static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPoint =
    { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };

static uint32_t cp_add_ref(ConnectionPoint *self)
{
    return __atomic_add_fetch(&self->refs, 1, __ATOMIC_SEQ_CST);
}

static uint32_t cp_release(ConnectionPoint *self)
{
    uint32_t refs = __atomic_sub_fetch(&self->refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0)
    {
        ((RefCount) self->target->vtbl[2])(self->target);
        free(self);
    }
    return refs;
}

static HRESULT cp_query_interface(ConnectionPoint *self, const GUID *iid, void **result)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) && memcmp(iid, &IID_IConnectionPoint, sizeof(GUID)))
    {
        *result = NULL;
        return E_NOINTERFACE;
    }
    cp_add_ref(self);
    *result = self;
    return 0;
}

/* The five IConnectionPoint methods, each passed on to the same slot of the managed one. */
#define FORWARD(name, slot, params, types, args) \
    static HRESULT name params { return ((HRESULT (*) types) self->target->vtbl[slot]) args; }

FORWARD(cp_get_connection_interface, 3, (ConnectionPoint *self, GUID *iid),
        (Unknown *, GUID *), (self->target, iid))
FORWARD(cp_get_connection_point_container, 4, (ConnectionPoint *self, void **container),
        (Unknown *, void **), (self->target, container))
FORWARD(cp_advise, 5, (ConnectionPoint *self, Unknown *sink, uint32_t *cookie),
        (Unknown *, Unknown *, uint32_t *), (self->target, sink, cookie))
FORWARD(cp_unadvise, 6, (ConnectionPoint *self, uint32_t cookie),
        (Unknown *, uint32_t), (self->target, cookie))
FORWARD(cp_enum_connections, 7, (ConnectionPoint *self, void **connections),
        (Unknown *, void **), (self->target, connections))

static void *cp_vtbl[] = {
    cp_query_interface, cp_add_ref, cp_release, cp_get_connection_interface,
    cp_get_connection_point_container, cp_advise, cp_unadvise, cp_enum_connections,
};

/* Wraps a managed connection point's IConnectionPoint pointer, taking over its reference. */
void *CreateConnectionPoint(Unknown *target)
{
    ConnectionPoint *self = malloc(sizeof *self);
    self->vtbl = cp_vtbl;
    self->refs = 1;
    self->target = target;
    return self;
}

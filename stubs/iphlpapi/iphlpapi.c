/*
 * Stand-in for the Windows IP Helper API (iphlpapi.dll), built as libiphlpapi.so for Mono.
 * It keeps one simulated host in a plain text file; every stand-in in stubs/ works on it.
 *
 * The file's path comes from IPCONFIG_HOST_STATE, else ~/.ipconfig-host-state. When it does not
 * exist it is made from this machine's IPv4 interfaces (getifaddrs) and routes (/proc/net/route).
 * One record a line, addresses dotted, times in seconds since 1970:
 *   context NEXT                                  the next NTE context to hand out (counts down)
 *   adapter INDEX NAME MAC DHCP ENABLED OBTAINED EXPIRES
 *                                                 MAC is 12 hex digits or "-"; DHCP, ENABLED 0/1
 *   address INDEX ADDRESS MASK CONTEXT            in the order the adapter got them
 *   route DEST MASK NEXTHOP INDEX METRIC CREATED  a direct route's next hop is the adapter's address
 * Answers follow Windows: the buffer-size protocol, network byte order, NO_ERROR or a Windows
 * error code, which is also left in errno for SetLastError.
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <errno.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netpacket/packet.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <time.h>
#include <unistd.h>

#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_DATA 232
#define ERROR_NOT_FOUND 1168
#define ERROR_OBJECT_ALREADY_EXISTS 5010
#define MAX_ITEMS 256

typedef uint32_t DWORD;

typedef struct IP_ADDR_STRING {
    struct IP_ADDR_STRING *Next;
    char IpAddress[16];
    char IpMask[16];
    DWORD Context;
} IP_ADDR_STRING;

typedef struct IP_ADAPTER_INFO {
    struct IP_ADAPTER_INFO *Next;
    DWORD ComboIndex;
    char AdapterName[260];
    char Description[132];
    DWORD AddressLength;
    unsigned char Address[8];
    DWORD Index;
    DWORD Type;
    DWORD DhcpEnabled;
    IP_ADDR_STRING *CurrentIpAddress;
    IP_ADDR_STRING IpAddressList;
    IP_ADDR_STRING GatewayList;
    IP_ADDR_STRING DhcpServer;
    int HaveWins;
    IP_ADDR_STRING PrimaryWinsServer;
    IP_ADDR_STRING SecondaryWinsServer;
    int64_t LeaseObtained;
    int64_t LeaseExpires;
} IP_ADAPTER_INFO;

typedef struct {
    DWORD dwAddr, dwIndex, dwMask, dwBCastAddr, dwReasmSize;
    unsigned short unused1, wType;
} MIB_IPADDRROW;

typedef struct {
    DWORD dwForwardDest, dwForwardMask, dwForwardPolicy, dwForwardNextHop, dwForwardIfIndex;
    DWORD dwForwardType, dwForwardProto, dwForwardAge, dwForwardNextHopAS;
    DWORD dwForwardMetric1, dwForwardMetric2, dwForwardMetric3, dwForwardMetric4, dwForwardMetric5;
} MIB_IPFORWARDROW;

struct adapter { DWORD index; char name[64]; char mac[16]; int dhcp, enabled; long long obtained, expires; };
struct address { DWORD index, addr, mask, context; };
struct route { DWORD dest, mask, nexthop, index, metric; long long created; };

static struct state {
    DWORD next_context;
    int nadapters, naddresses, nroutes;
    struct adapter adapters[MAX_ITEMS];
    struct address addresses[MAX_ITEMS];
    struct route routes[MAX_ITEMS];
} st;

static FILE *state_file;
/* The state above is shared by the process's threads; the file lock guards it between processes. */
static pthread_mutex_t state_mutex = PTHREAD_MUTEX_INITIALIZER;

static const char *state_path(void)
{
    static char path[4096];
    const char *env = getenv("IPCONFIG_HOST_STATE");
    if (env && *env) return env;
    snprintf(path, sizeof path, "%s/.ipconfig-host-state", getenv("HOME") ? getenv("HOME") : "/tmp");
    return path;
}

static DWORD parse_ip(const char *text)
{
    struct in_addr a;
    return inet_pton(AF_INET, text, &a) == 1 ? a.s_addr : 0;
}

static const char *ip_text(DWORD addr, char *buf)
{
    struct in_addr a = { addr };
    return inet_ntop(AF_INET, &a, buf, 16);
}

static struct adapter *find_adapter(DWORD index)
{
    for (int i = 0; i < st.nadapters; i++)
        if (st.adapters[i].index == index) return &st.adapters[i];
    return NULL;
}

static struct adapter *add_adapter(DWORD index, const char *name)
{
    struct adapter *a = find_adapter(index);
    if (a || st.nadapters == MAX_ITEMS) return a;
    a = &st.adapters[st.nadapters++];
    memset(a, 0, sizeof *a);
    a->index = index;
    a->enabled = 1;
    snprintf(a->name, sizeof a->name, "%s", name);
    strcpy(a->mac, "-");
    return a;
}

static struct address *first_address(DWORD index)
{
    for (int i = 0; i < st.naddresses; i++)
        if (st.addresses[i].index == index) return &st.addresses[i];
    return NULL;
}

/* A contiguous, non-empty mask in network byte order. */
static int valid_mask(DWORD mask)
{
    uint32_t m = ntohl(mask);
    return m != 0 && (~m & (~m + 1)) == 0;
}

static void seed_from_machine(void)
{
    struct ifaddrs *list, *i;
    st.next_context = 0x00FFFFFF;
    if (getifaddrs(&list) == 0) {
        for (i = list; i; i = i->ifa_next) {
            if (!i->ifa_addr) continue;
            struct adapter *a = add_adapter(if_nametoindex(i->ifa_name), i->ifa_name);
            if (!a) continue;
            if (i->ifa_addr->sa_family == AF_PACKET) {
                struct sockaddr_ll *ll = (struct sockaddr_ll *)i->ifa_addr;
                int zero = 1;
                for (int b = 0; b < ll->sll_halen; b++) zero &= ll->sll_addr[b] == 0;
                if (ll->sll_halen == 6 && !zero)
                    for (int b = 0; b < 6; b++) sprintf(a->mac + 2 * b, "%02X", ll->sll_addr[b]);
            } else if (i->ifa_addr->sa_family == AF_INET && st.naddresses < MAX_ITEMS) {
                struct address *ad = &st.addresses[st.naddresses++];
                ad->index = a->index;
                ad->addr = ((struct sockaddr_in *)i->ifa_addr)->sin_addr.s_addr;
                ad->mask = ((struct sockaddr_in *)i->ifa_netmask)->sin_addr.s_addr;
                ad->context = st.next_context--;
            }
        }
        freeifaddrs(list);
    }
    FILE *f = fopen("/proc/net/route", "r");
    char line[512], name[64];
    unsigned dest, gw, flags, refcnt, use, metric, mask;
    if (!f) return;
    while (fgets(line, sizeof line, f)) {
        if (sscanf(line, "%63s %x %x %x %u %u %u %x", name, &dest, &gw, &flags, &refcnt, &use, &metric, &mask) != 8) continue;
        DWORD index = if_nametoindex(name);
        struct address *own = first_address(index);
        if (!find_adapter(index) || (!gw && !own) || st.nroutes == MAX_ITEMS) continue;
        struct route r = { dest, mask, gw ? gw : own->addr, index, metric ? metric : 1, time(NULL) };
        st.routes[st.nroutes++] = r;
    }
    fclose(f);
}

static void save_state(void)
{
    char a[16], m[16], n[16];
    FILE *f = state_file;
    rewind(f);
    if (ftruncate(fileno(f), 0) != 0) return;
    fprintf(f, "context %u\n", st.next_context);
    for (int i = 0; i < st.nadapters; i++) {
        struct adapter *ad = &st.adapters[i];
        fprintf(f, "adapter %u %s %s %d %d %lld %lld\n", ad->index, ad->name, ad->mac, ad->dhcp, ad->enabled, ad->obtained, ad->expires);
    }
    for (int i = 0; i < st.naddresses; i++) {
        struct address *ad = &st.addresses[i];
        fprintf(f, "address %u %s %s %u\n", ad->index, ip_text(ad->addr, a), ip_text(ad->mask, m), ad->context);
    }
    for (int i = 0; i < st.nroutes; i++) {
        struct route *r = &st.routes[i];
        fprintf(f, "route %s %s %s %u %u %lld\n", ip_text(r->dest, a), ip_text(r->mask, m), ip_text(r->nexthop, n), r->index, r->metric, r->created);
    }
    fflush(f);
}

/* Opens and locks the state, creating it from this machine when it does not exist yet; finish()
 * releases it. */
static int load_state(void)
{
    char line[512], kind[16], a[64], m[64], n[64];
    pthread_mutex_lock(&state_mutex);
    memset(&st, 0, sizeof st);
    state_file = fopen(state_path(), "a+");
    if (!state_file) {
        pthread_mutex_unlock(&state_mutex);
        return 0;
    }
    flock(fileno(state_file), LOCK_EX);
    rewind(state_file);
    if (fgetc(state_file) == EOF) {
        seed_from_machine();
        save_state();
        return 1;
    }
    rewind(state_file);
    while (fgets(line, sizeof line, state_file)) {
        if (sscanf(line, "%15s", kind) != 1) continue;
        if (!strcmp(kind, "context")) {
            sscanf(line, "%*s %u", &st.next_context);
        } else if (!strcmp(kind, "adapter") && st.nadapters < MAX_ITEMS) {
            struct adapter *ad = &st.adapters[st.nadapters++];
            sscanf(line, "%*s %u %63s %15s %d %d %lld %lld", &ad->index, ad->name, ad->mac, &ad->dhcp, &ad->enabled, &ad->obtained, &ad->expires);
        } else if (!strcmp(kind, "address") && st.naddresses < MAX_ITEMS) {
            struct address *ad = &st.addresses[st.naddresses++];
            sscanf(line, "%*s %u %63s %63s %u", &ad->index, a, m, &ad->context);
            ad->addr = parse_ip(a);
            ad->mask = parse_ip(m);
        } else if (!strcmp(kind, "route") && st.nroutes < MAX_ITEMS) {
            struct route *r = &st.routes[st.nroutes++];
            sscanf(line, "%*s %63s %63s %63s %u %u %lld", a, m, n, &r->index, &r->metric, &r->created);
            r->dest = parse_ip(a);
            r->mask = parse_ip(m);
            r->nexthop = parse_ip(n);
        }
    }
    return 1;
}

static DWORD finish(DWORD result, int changed)
{
    if (changed && result == 0) save_state();
    fclose(state_file);
    pthread_mutex_unlock(&state_mutex);
    errno = (int)result;
    return result;
}

static void set_addr_string(IP_ADDR_STRING *s, DWORD addr, DWORD mask, DWORD context)
{
    memset(s, 0, sizeof *s);
    ip_text(addr, s->IpAddress);
    ip_text(mask, s->IpMask);
    s->Context = context;
}

static int is_default_route(struct route *r, DWORD index)
{
    return r->index == index && r->dest == 0 && r->mask == 0;
}

/* The adapters, with the disabled ones when all is set. */
static DWORD adapters_info(IP_ADAPTER_INFO *info, uint32_t *size, int all)
{
    if (!size) return ERROR_INVALID_PARAMETER;
    if (!load_state()) return ERROR_NO_DATA;
    int listed = 0;
    for (int i = 0; i < st.nadapters; i++) listed += all || st.adapters[i].enabled;
    if (listed == 0) return finish(ERROR_NO_DATA, 0);
    uint32_t needed = listed * sizeof(IP_ADAPTER_INFO);
    for (int i = 0; i < st.nadapters; i++) {
        if (!all && !st.adapters[i].enabled) continue;
        int addresses = 0, gateways = 0;
        for (int k = 0; k < st.naddresses; k++) addresses += st.addresses[k].index == st.adapters[i].index;
        for (int k = 0; k < st.nroutes; k++) gateways += is_default_route(&st.routes[k], st.adapters[i].index);
        needed += ((addresses > 1 ? addresses - 1 : 0) + (gateways > 1 ? gateways - 1 : 0)) * sizeof(IP_ADDR_STRING);
    }
    if (!info || *size < needed) {
        *size = needed;
        return finish(ERROR_BUFFER_OVERFLOW, 0);
    }
    memset(info, 0, needed);
    IP_ADDR_STRING *extra = (IP_ADDR_STRING *)(info + listed);
    for (int i = 0, n = 0; i < st.nadapters; i++) {
        struct adapter *ad = &st.adapters[i];
        if (!all && !ad->enabled) continue;
        IP_ADAPTER_INFO *out = &info[n++];
        out->Next = n < listed ? &info[n] : NULL;
        out->ComboIndex = out->Index = ad->index;
        snprintf(out->AdapterName, sizeof out->AdapterName, "%s", ad->name);
        snprintf(out->Description, sizeof out->Description, "%s", ad->name);
        out->Type = strcmp(ad->mac, "-") ? 6 : 24;
        if (strcmp(ad->mac, "-")) {
            out->AddressLength = 6;
            for (int b = 0; b < 6; b++) sscanf(ad->mac + 2 * b, "%2hhx", &out->Address[b]);
        }
        out->DhcpEnabled = ad->dhcp;
        out->LeaseObtained = ad->obtained;
        out->LeaseExpires = ad->expires;
        IP_ADDR_STRING *last = NULL;
        set_addr_string(&out->IpAddressList, 0, 0, 0);
        for (int k = 0; k < st.naddresses; k++) {
            struct address *a = &st.addresses[k];
            if (a->index != ad->index) continue;
            IP_ADDR_STRING *s = last ? extra++ : &out->IpAddressList;
            if (last) last->Next = s;
            set_addr_string(s, a->addr, a->mask, a->context);
            last = s;
        }
        last = NULL;
        set_addr_string(&out->GatewayList, 0, 0, 0);
        for (int k = 0; k < st.nroutes; k++) {
            if (!is_default_route(&st.routes[k], ad->index)) continue;
            IP_ADDR_STRING *s = last ? extra++ : &out->GatewayList;
            if (last) last->Next = s;
            set_addr_string(s, st.routes[k].nexthop, 0xFFFFFFFF, 0);
            last = s;
        }
        set_addr_string(&out->DhcpServer, 0, 0, 0);
        set_addr_string(&out->PrimaryWinsServer, 0, 0, 0);
        set_addr_string(&out->SecondaryWinsServer, 0, 0, 0);
    }
    return finish(0, 0);
}

/* A disabled adapter is left out, as on Windows. */
DWORD GetAdaptersInfo(IP_ADAPTER_INFO *info, uint32_t *size)
{
    return adapters_info(info, size, 0);
}

/* Not part of the Windows API: every adapter, for the WMI stand-in, which also lists disabled ones. */
DWORD StandInAdaptersInfo(IP_ADAPTER_INFO *info, uint32_t *size)
{
    return adapters_info(info, size, 1);
}

static int by_address(const void *a, const void *b)
{
    uint32_t x = ntohl(((const MIB_IPADDRROW *)a)->dwAddr), y = ntohl(((const MIB_IPADDRROW *)b)->dwAddr);
    return x < y ? -1 : x > y;
}

/* The addresses of enabled adapters; a disabled adapter has none, as on Windows. */
DWORD GetIpAddrTable(void *table, uint32_t *size, int order)
{
    if (!size) return ERROR_INVALID_PARAMETER;
    if (!load_state()) return ERROR_NO_DATA;
    MIB_IPADDRROW rows[MAX_ITEMS];
    DWORD count = 0;
    for (int k = 0; k < st.naddresses; k++) {
        struct address *a = &st.addresses[k];
        struct adapter *ad = find_adapter(a->index);
        if (!ad || !ad->enabled) continue;
        MIB_IPADDRROW row = { a->addr, a->index, a->mask, 1, 65535, 0, first_address(a->index) == a ? 1 : 0 };
        rows[count++] = row;
    }
    uint32_t needed = sizeof(DWORD) + count * sizeof(MIB_IPADDRROW);
    if (!table || *size < needed) {
        *size = needed;
        return finish(ERROR_INSUFFICIENT_BUFFER, 0);
    }
    if (order) qsort(rows, count, sizeof rows[0], by_address);
    memcpy(table, &count, sizeof count);
    memcpy((char *)table + sizeof count, rows, count * sizeof rows[0]);
    return finish(0, 0);
}

static int by_destination(const void *a, const void *b)
{
    uint32_t x = ntohl(((const MIB_IPFORWARDROW *)a)->dwForwardDest), y = ntohl(((const MIB_IPFORWARDROW *)b)->dwForwardDest);
    return x < y ? -1 : x > y;
}

static int is_own_address(DWORD index, DWORD addr)
{
    for (int k = 0; k < st.naddresses; k++)
        if (st.addresses[k].index == index && st.addresses[k].addr == addr) return 1;
    return 0;
}

DWORD GetIpForwardTable(void *table, uint32_t *size, int order)
{
    if (!size) return ERROR_INVALID_PARAMETER;
    if (!load_state()) return ERROR_NO_DATA;
    uint32_t needed = sizeof(DWORD) + st.nroutes * sizeof(MIB_IPFORWARDROW);
    if (!table || *size < needed) {
        *size = needed;
        return finish(ERROR_INSUFFICIENT_BUFFER, 0);
    }
    DWORD count = st.nroutes;
    MIB_IPFORWARDROW *rows = (MIB_IPFORWARDROW *)((char *)table + sizeof count);
    memcpy(table, &count, sizeof count);
    for (int k = 0; k < st.nroutes; k++) {
        struct route *r = &st.routes[k];
        MIB_IPFORWARDROW row = { r->dest, r->mask, 0, r->nexthop, r->index,
                                 is_own_address(r->index, r->nexthop) ? 3 : 4, 3, (DWORD)(time(NULL) - r->created), 0,
                                 r->metric, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF };
        rows[k] = row;
    }
    if (order) qsort(rows, count, sizeof rows[0], by_destination);
    return finish(0, 0);
}

static struct route *find_route(DWORD dest, DWORD mask, DWORD nexthop, DWORD index)
{
    for (int k = 0; k < st.nroutes; k++) {
        struct route *r = &st.routes[k];
        if (r->dest == dest && r->mask == mask && r->nexthop == nexthop && r->index == index) return r;
    }
    return NULL;
}

/* A route needs a known adapter, a mask that fits its destination, and a next hop that is the
 * adapter's own address or lies in one of its networks. */
DWORD CreateIpForwardEntry(MIB_IPFORWARDROW *row)
{
    if (!row) return ERROR_INVALID_PARAMETER;
    if (!load_state()) return ERROR_NOT_FOUND;
    int reachable = 0;
    for (int k = 0; k < st.naddresses; k++) {
        struct address *a = &st.addresses[k];
        reachable |= a->index == row->dwForwardIfIndex && (a->addr & a->mask) == (row->dwForwardNextHop & a->mask);
    }
    if (!find_adapter(row->dwForwardIfIndex) || !reachable || (row->dwForwardMask && !valid_mask(row->dwForwardMask))
        || (row->dwForwardDest & ~row->dwForwardMask) || st.nroutes == MAX_ITEMS)
        return finish(ERROR_INVALID_PARAMETER, 0);
    if (find_route(row->dwForwardDest, row->dwForwardMask, row->dwForwardNextHop, row->dwForwardIfIndex))
        return finish(ERROR_OBJECT_ALREADY_EXISTS, 0);
    struct route r = { row->dwForwardDest, row->dwForwardMask, row->dwForwardNextHop, row->dwForwardIfIndex,
                       row->dwForwardMetric1 ? row->dwForwardMetric1 : 1, time(NULL) };
    st.routes[st.nroutes++] = r;
    return finish(0, 1);
}

static void remove_route(struct route *r)
{
    *r = st.routes[--st.nroutes];
}

DWORD DeleteIpForwardEntry(MIB_IPFORWARDROW *row)
{
    if (!row) return ERROR_INVALID_PARAMETER;
    if (!load_state()) return ERROR_NOT_FOUND;
    struct route *r = find_route(row->dwForwardDest, row->dwForwardMask, row->dwForwardNextHop, row->dwForwardIfIndex);
    if (!r) return finish(ERROR_NOT_FOUND, 0);
    remove_route(r);
    return finish(0, 1);
}

/* Adds the address and, as Windows does, the direct route to its network. */
DWORD AddIPAddress(DWORD address, DWORD mask, DWORD index, uint32_t *context, uint32_t *instance)
{
    if (!load_state()) return ERROR_NOT_FOUND;
    if (!find_adapter(index)) return finish(ERROR_NOT_FOUND, 0);
    if (!address || !valid_mask(mask) || st.naddresses == MAX_ITEMS || st.nroutes == MAX_ITEMS)
        return finish(ERROR_INVALID_PARAMETER, 0);
    for (int k = 0; k < st.naddresses; k++)
        if (st.addresses[k].addr == address) return finish(ERROR_OBJECT_ALREADY_EXISTS, 0);
    struct address a = { index, address, mask, st.next_context-- };
    st.addresses[st.naddresses++] = a;
    if (!find_route(address & mask, mask, address, index)) {
        struct route r = { address & mask, mask, address, index, 1, time(NULL) };
        st.routes[st.nroutes++] = r;
    }
    if (context) *context = a.context;
    if (instance) *instance = 0;
    return finish(0, 1);
}

/* Removes the address and the routes that go out through it. */
DWORD DeleteIPAddress(DWORD context)
{
    if (!load_state()) return ERROR_NOT_FOUND;
    for (int k = 0; k < st.naddresses; k++) {
        struct address a = st.addresses[k];
        if (a.context != context) continue;
        memmove(&st.addresses[k], &st.addresses[k + 1], (st.naddresses - k - 1) * sizeof a);
        st.naddresses--;
        for (int r = st.nroutes - 1; r >= 0; r--)
            if (st.routes[r].index == a.index && st.routes[r].nexthop == a.addr) remove_route(&st.routes[r]);
        return finish(0, 1);
    }
    return finish(ERROR_NOT_FOUND, 0);
}

/*
 * Not part of the Windows API: lets the other stand-ins read and set what Windows keeps outside
 * the IP Helper tables. Bit 0 is DHCP, bit 1 the adapter being enabled. The bits in mask are set
 * from values; setting DHCP starts a one-day lease from now, clearing it ends the lease. Returns
 * the flags afterwards, or -1 when no adapter has that index.
 */
int StandInAdapterFlags(DWORD index, int mask, int values)
{
    if (!load_state()) return -1;
    struct adapter *ad = find_adapter(index);
    if (!ad) {
        finish(0, 0);
        return -1;
    }
    if (mask & 1) {
        ad->dhcp = values & 1;
        ad->obtained = ad->dhcp ? time(NULL) : 0;
        ad->expires = ad->dhcp ? ad->obtained + 86400 : 0;
    }
    if (mask & 2) ad->enabled = (values >> 1) & 1;
    int flags = ad->dhcp | ad->enabled << 1;
    finish(0, mask != 0);
    return flags;
}

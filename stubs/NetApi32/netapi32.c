/*
 * Stands in for Windows' NetApi32.dll, with the two calls NetUseAgent declares:
 *   int NetUseAdd(string UncServerName, int level, ref USE_INFO2 ui, out int paramerror)
 *   int NetUseDel(string UncServerName, string UseName, uint ForceCond)
 * Every string comes as UTF-16, as NetApi32 takes it (CharSet.Unicode).
 * Nothing is mounted: the connections are kept in a table in memory, and the answers are the Win32
 * codes NetUseAgent.ErrorCodeHandler knows (0, 67, 85, 2250), plus 53 for a host that does not
 * resolve and 124 for a level other than 2.
 */
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <netdb.h>

typedef struct {
    const uint16_t *local, *remote, *password;
    int32_t status, type, refcount, usecount;
    const uint16_t *username, *domainname;
} USE_INFO2;

#define MAX_USES 64
static struct { char local[64], remote[260]; } uses[MAX_USES];
static int use_count;

/* UTF-16 (BMP) to UTF-8, cut to the buffer's size. */
static void narrow(const uint16_t *w, char *out, size_t size)
{
    size_t n = 0;
    for (; w && *w && n + 4 < size; w++) {
        if (*w < 0x80) out[n++] = (char)*w;
        else if (*w < 0x800) { out[n++] = 0xC0 | (*w >> 6); out[n++] = 0x80 | (*w & 0x3F); }
        else { out[n++] = 0xE0 | (*w >> 12); out[n++] = 0x80 | ((*w >> 6) & 0x3F); out[n++] = 0x80 | (*w & 0x3F); }
    }
    out[n] = 0;
}

int NetUseAdd(const uint16_t *server, int level, USE_INFO2 *ui, int *paramerror)
{
    char local[64], remote[260], host[256];
    struct addrinfo *ai;
    *paramerror = 0;
    if (level != 2)
        return 124;                        /* ERROR_INVALID_LEVEL */
    narrow(ui->local, local, sizeof local);
    narrow(ui->remote, remote, sizeof remote);
    const char *share = strchr(remote + 2, '\\');
    if (strncmp(remote, "\\\\", 2) != 0 || !share || !share[1] || share - remote - 2 >= (long)sizeof host)
        return 67;                         /* ERROR_BAD_NET_NAME */
    memcpy(host, remote + 2, share - remote - 2);
    host[share - remote - 2] = 0;
    if (getaddrinfo(host, NULL, NULL, &ai) != 0)
        return 53;                         /* ERROR_BAD_NETPATH */
    freeaddrinfo(ai);
    for (int i = 0; i < use_count; i++)
        if (local[0] && strcasecmp(uses[i].local, local) == 0)
            return 85;                     /* ERROR_ALREADY_ASSIGNED */
    if (use_count == MAX_USES)
        return 8;                          /* ERROR_NOT_ENOUGH_MEMORY */
    strcpy(uses[use_count].local, local);
    strcpy(uses[use_count].remote, remote);
    use_count++;
    return 0;
}

int NetUseDel(const uint16_t *server, const uint16_t *usename, uint32_t force)
{
    char name[260];
    narrow(usename, name, sizeof name);
    for (int i = 0; usename && i < use_count; i++)
        if (strcasecmp(uses[i].local, name) == 0 || strcasecmp(uses[i].remote, name) == 0) {
            uses[i] = uses[--use_count];
            return 0;
        }
    return 2250;                           /* ERROR_NOT_CONNECTED */
}

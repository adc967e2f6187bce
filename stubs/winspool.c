/* Stand-in for the Windows print spooler (winspool.drv): only the calls that PrintCode makes.
   Each RAW document's bytes are appended to <WINSPOOL_DIR>/<printer name>.prn (WINSPOOL_DIR
   defaults to the current folder). Mono loads it as libwinspool.drv.so in place of winspool.drv. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char name[256]; FILE *doc; } printer;

int OpenPrinterA(const char *name, void **handle, void *defaults)
{
    printer *p = calloc(1, sizeof(printer));
    if (!p || !name) return 0;
    strncpy(p->name, name, sizeof(p->name) - 1);
    *handle = p;
    return 1;
}

int StartDocPrinterA(void *handle, int level, void *docinfo)
{
    printer *p = handle;
    const char *dir = getenv("WINSPOOL_DIR");
    char path[1024];
    snprintf(path, sizeof(path), "%s/%s.prn", dir && *dir ? dir : ".", p->name);
    p->doc = fopen(path, "ab");
    return p->doc ? 1 : 0;
}

int StartPagePrinter(void *handle) { return 1; }

int WritePrinter(void *handle, const void *bytes, int count, int *written)
{
    printer *p = handle;
    *written = p->doc ? (int)fwrite(bytes, 1, count, p->doc) : 0;
    return *written == count;
}

int EndPagePrinter(void *handle) { return 1; }

int EndDocPrinter(void *handle)
{
    printer *p = handle;
    if (p->doc) fclose(p->doc);
    p->doc = NULL;
    return 1;
}

int ClosePrinter(void *handle)
{
    free(handle);
    return 1;
}

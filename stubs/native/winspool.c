/* Stand-in for the Windows spooler, winspool.drv (built as libwinspool.drv.so): no queue and no
   device; the bytes of every document written to a printer are appended to the file named after
   that printer. */
#include "standin_output.h"

typedef struct
{
    char name[256];
} printer;

int OpenPrinterA(const char *name, void **handle, void *defaults)
{
    printer *opened = malloc(sizeof *opened);
    snprintf(opened->name, sizeof opened->name, "%s", name);
    *handle = opened;
    return 1;
}

unsigned int StartDocPrinterA(void *handle, unsigned int level, void *docinfo)
{
    return 1;
}

int StartPagePrinter(void *handle)
{
    return 1;
}

int WritePrinter(void *handle, const void *bytes, unsigned int count, unsigned int *written)
{
    FILE *file = standin_open(((printer *)handle)->name);
    if (!file)
        return 0;
    *written = fwrite(bytes, 1, count, file);
    fclose(file);
    return *written == count;
}

int EndPagePrinter(void *handle)
{
    return 1;
}

int EndDocPrinter(void *handle)
{
    return 1;
}

int ClosePrinter(void *handle)
{
    free(handle);
    return 1;
}

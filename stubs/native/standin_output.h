/* Shared by the native printer stand-ins: appends to a file named after a port or printer, in the
   folder named by PRINTER_STANDIN_DIR (default: the current folder). */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

static inline FILE *standin_open(const char *name)
{
    const char *dir = getenv("PRINTER_STANDIN_DIR");
    char path[4096];
    snprintf(path, sizeof path, "%s/%s", dir && *dir ? dir : ".", name);
    return fopen(path, "ab");
}

/* Appends one line, formatted as printf does, to the file of the port. */
static inline void standin_line(const char *port, const char *format, ...)
{
    FILE *file = standin_open(port);
    va_list args;
    if (!file)
        return;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    fclose(file);
}

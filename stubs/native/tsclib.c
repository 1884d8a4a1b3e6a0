/* Stand-in for TSCLib.dll, the TSC label printer driver (built as libTSCLib.so): no printer, each
   call the TSC driver makes is written as one text line "name(arguments)" to the file of the port
   that openport got. */
#include "standin_output.h"

static char port[256] = "TSCLib";

void openport(const char *name)
{
    snprintf(port, sizeof port, "%s", name);
    standin_line(port, "openport(%s)", name);
}

void closeport(void)
{
    standin_line(port, "closeport()");
}

void setup(const char *width, const char *height, const char *speed, const char *density, const char *sensor,
           const char *vertical, const char *offset)
{
    standin_line(port, "setup(%s, %s, %s, %s, %s, %s, %s)", width, height, speed, density, sensor, vertical, offset);
}

void sendcommand(const char *command)
{
    standin_line(port, "sendcommand(%s)", command);
}

void clearbuffer(void)
{
    standin_line(port, "clearbuffer()");
}

void barcode(const char *x, const char *y, const char *codetype, const char *height, const char *readable,
             const char *rotation, const char *narrow, const char *wide, const char *code)
{
    standin_line(port, "barcode(%s, %s, %s, %s, %s, %s, %s, %s, %s)", x, y, codetype, height, readable, rotation,
                 narrow, wide, code);
}

void windowsfont(short x, short y, short fontheight, short rotation, short fontstyle, short fontunderline,
                 const char *facename, const char *text)
{
    standin_line(port, "windowsfont(%d, %d, %d, %d, %d, %d, %s, %s)", x, y, fontheight, rotation, fontstyle,
                 fontunderline, facename, text);
}

void printlabel(const char *number, const char *numberofcopy)
{
    standin_line(port, "printlabel(%s, %s)", number, numberofcopy);
}

/* Stand-in for ezweb.dll, the EZ label printer driver (built as libezweb.so): no printer, each call
   the EZ driver makes is written as one text line "name(arguments)" to the file of the port that
   openport got. */
#include "standin_output.h"

static char port[256] = "ezweb";

void openport(const char *name)
{
    snprintf(port, sizeof port, "%s", name);
    standin_line(port, "openport(%s)", name);
}

void closeport(void)
{
    standin_line(port, "closeport()");
}

void beginjob(int a, int b, int c, int d, int e, int f)
{
    standin_line(port, "beginjob(%d, %d, %d, %d, %d, %d)", a, b, c, d, e, f);
}

void sendcommand(const char *command)
{
    standin_line(port, "sendcommand(%s)", command);
}

void endjob(void)
{
    standin_line(port, "endjob()");
}

void ecTextOut(int x, int y, int height, const char *fontname, const char *data)
{
    standin_line(port, "ecTextOut(%d, %d, %d, %s, %s)", x, y, height, fontname, data);
}

void ecTextOutFine(int x, int y, int height, const char *fontname, const char *data, int width, int density,
                   int rotation, int italic, int underline, int strikeout, int inverse)
{
    standin_line(port, "ecTextOutFine(%d, %d, %d, %s, %s, %d, %d, %d, %d, %d, %d, %d)", x, y, height, fontname, data,
                 width, density, rotation, italic, underline, strikeout, inverse);
}

void ecTextOutR(int x, int y, int height, const char *fontname, const char *data, int width, int density, int rotation)
{
    standin_line(port, "ecTextOutR(%d, %d, %d, %s, %s, %d, %d, %d)", x, y, height, fontname, data, width, density, rotation);
}

/*
 * Stand-in for the notification host (appreceiver.dll) that shows the viewer's notification
 * bubbles; Mono finds it as libappreceiver.dll.so on LD_LIBRARY_PATH.
 * Bubble prints the title and text on stderr and calls the click handler at once: clicked,
 * unless the environment setting PREFUI_BUBBLE is "dismissed".
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*click_handler)(void *hwnd, int32_t clicked);

int32_t IsAppReceiverInstalled(void)
{
    return 1;
}

int32_t RegisterAppMonitor(void *hwnd, void *reserved1, void *reserved2, const char *app_name)
{
    (void)reserved1; (void)reserved2;
    fprintf(stderr, "appreceiver: registered %s for window %p\n", app_name, hwnd);
    return 1;
}

void UnRegisterAppMonitor(void)
{
    fprintf(stderr, "appreceiver: unregistered\n");
}

void Bubble(void *hwnd, const char *title, const char *text, click_handler on_click)
{
    const char *setting = getenv("PREFUI_BUBBLE");
    int clicked = !(setting && strcmp(setting, "dismissed") == 0);

    fprintf(stderr, "appreceiver: bubble \"%s\": %s\n", title, text);
    fprintf(stderr, "appreceiver: bubble %s\n", clicked ? "clicked" : "dismissed");
    if (on_click)
        on_click(hwnd, clicked);
}

/* Stand-in for Windows' user32.dll (SetClassLong, GetClassLong), which Mono lacks: built into
   libuser32.so beside the exe. It keeps each window's class values in a small table, so
   GetClassLong reads back what SetClassLong stored. */
#include <stdint.h>

#define SLOTS 64

static struct { intptr_t hwnd; int index; int value; } slots[SLOTS];
static int used;

static int find(intptr_t hwnd, int index)
{
    for (int i = 0; i < used; i++)
        if (slots[i].hwnd == hwnd && slots[i].index == index)
            return i;
    if (used == SLOTS)
        return -1;
    slots[used].hwnd = hwnd;
    slots[used].index = index;
    slots[used].value = 0;
    return used++;
}

int GetClassLong(intptr_t hwnd, int index)
{
    int i = find(hwnd, index);
    return i < 0 ? 0 : slots[i].value;
}

int SetClassLong(intptr_t hwnd, int index, int value)
{
    int i = find(hwnd, index);
    if (i < 0)
        return 0;
    int old = slots[i].value;
    slots[i].value = value;
    return old;
}

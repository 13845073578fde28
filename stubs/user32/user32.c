/*
 * Stand-in for the two hotkey functions of Windows' user32.dll, built as libuser32.so for Mono.
 * This desktop delivers no global hotkeys to the program, so every registration is refused.
 */
int RegisterHotKey(void *window, int id, unsigned modifiers, unsigned key)
{
    return 0;
}

int UnregisterHotKey(void *window, int id)
{
    return 1;
}

/* Stand-in of the Win32 entry points that the add-ins call and Mono lacks (user32 SetParent,
 * SetForegroundWindow, InvalidateRect, FindWindow; gdi32 GetDeviceCaps). The add-ins' P/Invokes reach
 * it through a Mono dllmap (<Assembly>.dll.config beside each DLL). Windows are Mono's own, so these
 * do only what the host stand-in needs: the host embeds component windows itself, Mono redraws on its
 * own, no foreign top-level window exists, and a printer's device context has no hard margins.
 * Not the Windows libraries. Built by stubs/ViewerHost/ViewerHost.csproj into bin/libWin32Native.so. */

int SetParent(int hWndChild, int hWndNewParent)
{
    (void)hWndChild; (void)hWndNewParent;
    return 0;   /* no previous parent */
}

int SetForegroundWindow(int hWnd)
{
    (void)hWnd;
    return 1;
}

int InvalidateRect(void *hWnd, void *lpRect, int bErase)
{
    (void)hWnd; (void)lpRect; (void)bErase;
    return 1;
}

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
    (void)lpClassName; (void)lpWindowName;
    return 0;   /* not found */
}

int GetDeviceCaps(void *hdc, int nIndex)
{
    (void)hdc; (void)nIndex;
    return 0;
}

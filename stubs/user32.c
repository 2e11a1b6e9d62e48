/* Stand-in for user32.dll's keybd_event, which Linux lacks: it sends no key, so F2 translates
   what is already on the clipboard. Built into libuser32.so by src/ZendeRia.Tools.Translate.csproj. */
void keybd_event(unsigned char vk, unsigned char scan, int flags, int extrainfo)
{
}

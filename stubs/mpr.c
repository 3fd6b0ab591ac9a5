/*
 * Stand-in for Windows' mpr.dll (network drive lookup), built as libmpr.so beside
 * FileListSync.exe so that Mono resolves DllImport("mpr.dll") on Linux.
 * No drive letter is mapped to a network share here, so WNetGetConnection always answers
 * ERROR_NOT_CONNECTED and writes nothing; FileUtility.GetUNCPath then keeps the path as it is.
 */

#define ERROR_NOT_CONNECTED 2250

int WNetGetConnection(const char *localName, char *remoteName, int *length)
{
    (void)localName;
    (void)remoteName;
    (void)length;
    return ERROR_NOT_CONNECTED;
}

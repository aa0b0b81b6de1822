/* Stand-in for the Delphi DLL that Talsanix.Util.DelphiHelper calls: it accepts every call and answers success (no Delphi forms, print or plug-in runs here). */
#include <stdio.h>
#include <stdlib.h>

static int stub_logging(void)
{
    const char *v = getenv("TALSANIX_DELPHI_LOG");
    return v != NULL && v[0] != '\0' && v[0] != '0';
}

/* Delphi_Init(connection): opens the Delphi side's connection; non-zero means connected. */
int Delphi_Init(const void *connection)
{
    (void)connection;
    if (stub_logging()) fprintf(stderr, "[Delphi stand-in] Delphi_Init\n");
    return 1;
}

/* Delphi_SetParams(userId, subSysId, userName, title, skinName): remembers the logged-in user; nothing to keep here. */
void Delphi_SetParams(int userId, int subSysId, const void *userName, const void *title, const void *skinName)
{
    (void)userName; (void)title; (void)skinName;
    if (stub_logging()) fprintf(stderr, "[Delphi stand-in] Delphi_SetParams %d %d\n", userId, subSysId);
}

/* LoadDelphiDll(path[, ...]): opens a Delphi print form or plug-in; the arguments are ignored (every overload lands here). */
int LoadDelphiDll(const void *path)
{
    (void)path;
    if (stub_logging()) fprintf(stderr, "[Delphi stand-in] LoadDelphiDll\n");
    return 1;
}

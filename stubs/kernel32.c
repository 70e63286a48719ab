/* Stand-in for Windows under Mono: the three kernel32.dll calls that activation validation makes,
   answered from this machine. The build compiles it with gcc into libkernel32.so beside
   peldaZo.dll, and peldaZo.dll.config maps kernel32.dll to it. */
#include <stdint.h>
#include <string.h>
#include <sys/statvfs.h>
#include <sys/sysinfo.h>

/* The 32-bit Windows MEMORYSTATUS: eight 32-bit fields, dwLength first. */
typedef struct {
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys;
    uint32_t dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static const char windowsDirectory[] = "C:\\WINDOWS";

/* Returns the length copied, or the size needed with its terminator when size is too small. */
uint32_t GetWindowsDirectoryA(char *buffer, uint32_t size)
{
    uint32_t length = sizeof windowsDirectory - 1;
    if (size <= length)
        return length + 1;
    memcpy(buffer, windowsDirectory, length + 1);
    return length;
}

/* The volume serial number is the low 32 bits of the root filesystem's id. */
int GetVolumeInformationA(const char *rootPath, char *volumeName, uint32_t volumeNameSize,
                          uint32_t *serialNumber, uint32_t *maximumComponentLength,
                          uint32_t *fileSystemFlags, char *fileSystemName, uint32_t fileSystemNameSize)
{
    struct statvfs root;
    if (statvfs("/", &root) != 0)
        return 0;
    if (serialNumber)
        *serialNumber = (uint32_t)root.f_fsid;
    return 1;
}

/* The total physical memory, capped at 0xFFFFFFFF as a 32-bit MEMORYSTATUS holds it. */
void GlobalMemoryStatus(MEMORYSTATUS *status)
{
    struct sysinfo info;
    uint64_t total = 0;
    if (sysinfo(&info) == 0)
        total = (uint64_t)info.totalram * info.mem_unit;
    status->dwTotalPhys = total > 0xFFFFFFFFu ? 0xFFFFFFFFu : (uint32_t)total;
}

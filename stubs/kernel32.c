/* Stand-in for the five kernel32 calls the program imports, for Mono on Linux. A handle is the
 * pid itself. Memory moves through process_vm_readv and process_vm_writev. Linux cannot change
 * another process's page protection from outside, so VirtualProtectEx only succeeds. */
#define _GNU_SOURCE
#include <stdint.h>
#include <sys/types.h>
#include <sys/uio.h>

void *OpenProcess(uint32_t access, int inherit, uint32_t pid)
{
    return (void *)(intptr_t)pid;
}

/* A pid holds nothing open, so there is nothing to close. */
int CloseHandle(void *handle)
{
    return 1;
}

/* Both callers pass the size as uint; the count is written as 32 bits, as MainForm passes it as
 * ref uint. */
int ReadProcessMemory(void *process, void *address, void *buffer, uint32_t size, uint32_t *read)
{
    struct iovec local = { buffer, size }, remote = { address, size };
    ssize_t moved = process_vm_readv((pid_t)(intptr_t)process, &local, 1, &remote, 1, 0);
    if (moved < 0) moved = 0;
    if (read) *read = (uint32_t)moved;
    return (size_t)moved == size;
}

int WriteProcessMemory(void *process, void *address, const void *buffer, size_t size, size_t *written)
{
    struct iovec local = { (void *)buffer, size }, remote = { address, size };
    ssize_t moved = process_vm_writev((pid_t)(intptr_t)process, &local, 1, &remote, 1, 0);
    if (moved < 0) moved = 0;
    if (written) *written = (size_t)moved;
    return (size_t)moved == size;
}

int VirtualProtectEx(void *process, void *address, size_t size, uint32_t protect, uint32_t *old)
{
    if (old) *old = protect;
    return 1;
}

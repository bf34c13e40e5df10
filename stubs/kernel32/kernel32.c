/*
 * Stand-in for the Windows kernel32 calls that FMRTE_Framework/MemoryAPI.cs declares, for Linux:
 * it lets the memory layer read and write another process's memory through process_vm_readv and
 * process_vm_writev. The process handle is the process id. Mono reaches it through the dllmap in
 * FMRTE_Framework.dll.config (beside it in the test output).
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <sys/types.h>
#include <sys/uio.h>

void *OpenProcess(uint32_t desiredAccess, int32_t inheritHandle, uint32_t processId)
{
    (void)desiredAccess;
    (void)inheritHandle;
    return (void *)(intptr_t)processId;
}

int32_t CloseHandle(void *handle)
{
    (void)handle;
    return 1;
}

/* Copies size bytes between this process's buffer and the address in the process the handle
   names; returns nonzero when every byte was copied. */
static int32_t copy(void *handle, void *address, void *buffer, uint32_t size, intptr_t *done, int write)
{
    struct iovec local = { buffer, size };
    struct iovec remote = { address, size };
    pid_t pid = (pid_t)(intptr_t)handle;
    ssize_t n = write ? process_vm_writev(pid, &local, 1, &remote, 1, 0)
                      : process_vm_readv(pid, &local, 1, &remote, 1, 0);
    if (done)
        *done = n < 0 ? 0 : n;
    return n == (ssize_t)size;
}

int32_t ReadProcessMemory(void *process, void *baseAddress, void *buffer, uint32_t size, intptr_t *numberOfBytesRead)
{
    return copy(process, baseAddress, buffer, size, numberOfBytesRead, 0);
}

int32_t WriteProcessMemory(void *process, void *baseAddress, void *buffer, uint32_t size, intptr_t *numberOfBytesWritten)
{
    return copy(process, baseAddress, buffer, size, numberOfBytesWritten, 1);
}

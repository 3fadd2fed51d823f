/* Stand-in for the two Windows KERNEL32 calls that Module1.ExitList.cs makes, EncodePointer and
 * DecodePointer; IDRSNET.dll.config sends DllImport("KERNEL32.dll") here under Mono. A pointer is
 * encoded with a secret of this process, drawn when the library loads: XOR with the secret, then a
 * rotation by the secret's low bits. DecodePointer undoes both. */
#include <stdint.h>
#include <sys/random.h>
#include <time.h>

#define BITS (sizeof(uintptr_t) * 8)

static uintptr_t secret;

__attribute__((constructor)) static void draw_secret(void)
{
    if (getrandom(&secret, sizeof secret, 0) != sizeof secret)
        secret = (uintptr_t)time(NULL) ^ (uintptr_t)&secret;
    secret |= 1;
}

static uintptr_t rotate(uintptr_t value, unsigned int right)
{
    right %= BITS;
    return right ? (value >> right) | (value << (BITS - right)) : value;
}

void *EncodePointer(void *ptr)
{
    return (void *)rotate((uintptr_t)ptr ^ secret, secret % BITS);
}

void *DecodePointer(void *ptr)
{
    return (void *)(rotate((uintptr_t)ptr, BITS - secret % BITS) ^ secret);
}

/* Stand-in for Windows' winmm.dll: the volume of wave output device 0 and auxiliary device 0,
 * each a 32-bit pair (low word left, high word right) kept here, starting at half volume. Each
 * set is printed to stderr; the get calls read the levels back. */
#include <stdint.h>
#include <stdio.h>

#define MMSYSERR_BADDEVICEID 2

static uint32_t wave_volume = 0x80008000u;
static uint32_t aux_volume = 0x80008000u;

static unsigned int get_volume(uintptr_t device, const uint32_t *volume, uint32_t *out)
{
    if (device != 0 || !out)
        return MMSYSERR_BADDEVICEID;
    *out = *volume;
    return 0;
}

static unsigned int set_volume(const char *name, uintptr_t device, uint32_t *volume, uint32_t value)
{
    if (device != 0)
        return MMSYSERR_BADDEVICEID;
    *volume = value;
    fprintf(stderr, "winmm: %s volume left=0x%04x right=0x%04x\n", name, value & 0xFFFF, value >> 16);
    return 0;
}

unsigned int waveOutGetVolume(void *hwo, uint32_t *pdwVolume)
{
    return get_volume((uintptr_t)hwo, &wave_volume, pdwVolume);
}

unsigned int waveOutSetVolume(void *hwo, uint32_t dwVolume)
{
    return set_volume("wave", (uintptr_t)hwo, &wave_volume, dwVolume);
}

unsigned int auxGetVolume(unsigned int uDeviceID, uint32_t *pdwVolume)
{
    return get_volume(uDeviceID, &aux_volume, pdwVolume);
}

unsigned int auxSetVolume(unsigned int uDeviceID, uint32_t dwVolume)
{
    return set_volume("aux (master)", uDeviceID, &aux_volume, dwVolume);
}

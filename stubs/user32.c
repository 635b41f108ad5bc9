/*
 * A plain stand-in for Windows' user32.dll, built as libuser32.so so that Mono loads it for
 * "user32.dll". It answers only SPI_GETCLIENTAREAANIMATION, from the environment variable
 * CLIENT_AREA_ANIMATION read at each call: unset gives 1 (animations on), otherwise its number.
 */
#include <stdlib.h>

int SystemParametersInfoW(unsigned action, unsigned arg, int *result, unsigned flags)
{
   if (action != 0x1042) return 0;
   const char *value = getenv("CLIENT_AREA_ANIMATION");
   *result = value ? atoi(value) : 1;
   return 1;
}

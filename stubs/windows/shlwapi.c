/* Stand-in for shlwapi.dll: StrCmpLogicalW, the comparison of Explorer's name order.
   Case-insensitive; runs of digits compare by their number, so 2.jpg comes before 10.jpg. */
#include <stdint.h>
#include <wctype.h>

static int is_digit(uint16_t c) { return c >= '0' && c <= '9'; }

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    while (*a && *b) {
        if (is_digit(*a) && is_digit(*b)) {
            const uint16_t *x = a, *y = b;
            while (*x == '0') x++;
            while (*y == '0') y++;
            const uint16_t *xe = x, *ye = y;
            while (is_digit(*xe)) xe++;
            while (is_digit(*ye)) ye++;
            if (xe - x != ye - y) return xe - x < ye - y ? -1 : 1;
            for (; x < xe; x++, y++)
                if (*x != *y) return *x < *y ? -1 : 1;
            a = xe; b = ye;
            continue;
        }
        wint_t ca = towlower(*a), cb = towlower(*b);
        if (ca != cb) return ca < cb ? -1 : 1;
        a++; b++;
    }
    return *a ? 1 : *b ? -1 : 0;
}

/* Stand-in for the native recognition engine, which can't be had here. It holds the few native
 * objects that IDRSNET reaches (a barcode result, image pixels, image load options) and does the
 * work of each import that Module1 binds to the library 'engine'. Objects come from malloc, so
 * Module1.delete, the C runtime's free, releases them. */
#include <stdlib.h>

typedef struct {
    unsigned char confidence_level;
    int barcode_type;
    unsigned int custom_barcode_type;
    unsigned int orientation;
    unsigned int engine_unique_identifier;
} barcode_result;

barcode_result *NewBarcodeResult(void) { return calloc(1, sizeof(barcode_result)); }

unsigned char BarcodeResultGetConfidenceLevel(const barcode_result *r) { return r->confidence_level; }
void BarcodeResultSetConfidenceLevel(barcode_result *r, unsigned char v) { r->confidence_level = v; }
int BarcodeResultGetBarcodeType(const barcode_result *r) { return r->barcode_type; }
void BarcodeResultSetBarcodeType(barcode_result *r, int v) { r->barcode_type = v; }
unsigned int BarcodeResultGetCustomBarcodeType(const barcode_result *r) { return r->custom_barcode_type; }
void BarcodeResultSetCustomBarcodeType(barcode_result *r, unsigned int v) { r->custom_barcode_type = v; }
unsigned int BarcodeResultGetOrientation(const barcode_result *r) { return r->orientation; }
void BarcodeResultSetOrientation(barcode_result *r, unsigned int v) { r->orientation = v; }
unsigned int BarcodeResultGetBarcodeEngineUniqueIdentifier(const barcode_result *r) { return r->engine_unique_identifier; }
void BarcodeResultSetBarcodeEngineUniqueIdentifier(barcode_result *r, unsigned int v) { r->engine_unique_identifier = v; }

/* The native IDRS_IMAGE_SIZE: four ints. */
typedef struct { int width, height, byte_width, image_size; } image_size;

/* The pixels point at the caller's data, which stays the caller's to free. */
typedef struct {
    int color_mode;
    image_size size;
    unsigned char *data;
} image_pixels;

image_pixels *NewImagePixels(int color_mode, const image_size *size, unsigned char *data)
{
    image_pixels *p = malloc(sizeof *p);
    if (p) {
        p->color_mode = color_mode;
        p->size = *size;
        p->data = data;
    }
    return p;
}

int ImagePixelsGetColorMode(const image_pixels *p) { return p->color_mode; }

typedef struct { int format; } image_load_options;

image_load_options *NewImageLoadOptions(int format)
{
    image_load_options *o = malloc(sizeof *o);
    if (o)
        o->format = format;
    return o;
}

int ImageLoadOptionsGetFormat(const image_load_options *o) { return o->format; }

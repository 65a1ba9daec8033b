/*
 * Enumerations matching the libwebp encoder's image hint and preset options, where member order
 * sets each underlying integer value.
 */
namespace CSlide {
    public enum WebPImageHint {
        WEBP_HINT_DEFAULT,
        WEBP_HINT_PICTURE,
        WEBP_HINT_PHOTO,
        WEBP_HINT_GRAPH,
        WEBP_HINT_LAST
    }

    public enum WebPPreset {
        WEBP_PRESET_DEFAULT,
        WEBP_PRESET_PICTURE,
        WEBP_PRESET_PHOTO,
        WEBP_PRESET_DRAWING,
        WEBP_PRESET_ICON,
        WEBP_PRESET_TEXT
    }
}

/*
 * Gives custom-function settings numeric identifiers. The upper byte of each setting's value
 * selects one of eight categories, and the lower byte numbers the setting within that category.
 * Two small ranges sit alongside the settings: group identifiers from 1 to 4, and one category
 * value for each upper byte.
 */
namespace BellaLin
{
    public enum CFnEx
    {
        /// <summary>
        /// Group values lie between 1 and 4, below 0x100, so they cannot collide with a category or
        /// setting value. There are four groups but eight category values.
        /// </summary>
        GROUP_EXPOSURE = 1,
        GROUP_IMAGE_FLASH_DISP = 2,
        GROUP_AF_DRIVE = 3,
        GROUP_OPERATION_OTHERS = 4,
        /// <summary>
        /// Each category value is a multiple of 0x100 with a zero low byte. A setting's value with
        /// its low byte cleared equals one of these, for example 0x507 &amp; 0xFF00 = 0x500. These
        /// are distinct codes, not independent bits, since 0x300 equals 0x100 | 0x200.
        /// </summary>
        MASK_EXPOSURE = 0x100,
        MASK_IMAGE = 0x200,
        MASK_FLASHEXP = 0x300,
        MASK_DISP = 0x400,
        MASK_AF = 0x500,
        MASK_DRIVE = 0x600,
        MASK_OPERATION = 0x700,
        MASK_OTHERS = 0x800,
        /// <summary>
        /// The 0x1xx settings run from 0x101 through 0x111 with no gaps once the two decimal
        /// entries are converted to hex.
        /// </summary>
        EXPOSURE_LEVEL_INCREMENTS = 0x101,
        ISOSPEED_SETTING_INCREMENTS = 0x102,
        SET_ISO_SPEED_RANGE = 0x103,
        /// <summary>
        /// 260 is 0x104, so this entry fills the slot between 0x103 and 0x105 despite its decimal
        /// form.
        /// </summary>
        BRACKETING_AUTO_CANCEL = 260,
        BRACKETING_SEQUENCE = 0x105,
        NUMBER_OF_BRACKETED_SHOTS = 0x106,
        SPOT_METER_LINK_TO_AF_POINT = 0x107,
        SAFETY_SHIFT = 0x108,
        SELECT_USABLE_SHOOTING_MODES = 0x109,
        SELECT_USABLE_METERING_MODES = 0x10a,
        EXPOSURE_MODE_IN_MANUAL_EXPO = 0x10b,
        SET_SHUTTER_SPEED_RANGE = 0x10c,
        SET_APERTURE_VALUE_RANGE = 0x10d,
        /// <summary>
        /// 270 is 0x10E, the slot between 0x10D and 0x10F.
        /// </summary>
        APPLY_SHOOTING_METERING_MODE = 270,
        FLASH_SYNC_SPEED_IN_AV_MODE = 0x10f,
        EXPOSURE_STANDARD_ADJUSTMENT = 0x110,
        FLASH_EXPO_STANDARD_ADJUST = 0x111,
        /// <summary>
        /// The 0x2xx run has only four settings, 0x201 to 0x204.
        /// </summary>
        LONG_EXP_NOISE_REDUCTION = 0x201,
        HIGH_ISO_SPEED_NOISE_REDUCTION = 0x202,
        HIGHLIGHT_TONE_PRIORITY = 0x203,
        IMAGE_BRIGHTNESS_AUTO_CORR = 0x204,
        /// <summary>
        /// The 0x3xx run starts at 0x304 rather than 0x301, so low bytes are not always numbered
        /// from 1 within a category.
        /// </summary>
        ETTL_II_FLASH_METERING = 0x304,
        SHUTTER_CURTAIN_SYNC = 0x305,
        FLASH_FIRING = 0x306,
        /// <summary>
        /// The 0x4xx entries likewise begin partway, at 0x407.
        /// </summary>
        VIEWFINDER_INFO_DURING_EXP = 0x407,
        LCD_PANEL_ILLUMI_DURING_BULB = 0x408,
        INFO_BUTTON_WHEN_SHOOTING = 0x409,
        WARNINGS_IN_VIEWFINDER = 0x40a,
        LV_SHOOTING_AREA_DISPLAY = 0x40b,
        /// <summary>
        /// The 0x5xx run is contiguous from 0x501 to 0x51B, making it the largest category here at
        /// 27 settings.
        /// </summary>
        USM_LENS_ELECTRONIC_MF = 0x501,
        AI_SERVO_TRACKING_SENSITIVITY = 0x502,
        AI_SERVO_1ST_2ND_IMG_PRIORITY = 0x503,
        AI_SERVO_AF_TRACKING_METHOD = 0x504,
        LENS_DRIVE_WHEN_AF_IMPOSSIBLE = 0x505,
        LENS_AF_STOP_BUTTON_FUNCTION = 0x506,
        AF_MICROADJUSTMENT = 0x507,
        AF_EXPANSION_WSELECTED_PT = 0x508,
        SELECTABLE_AF_POINT = 0x509,
        AF_POINT_AUTO_SELECTION = 0x50a,
        SWITCH_TO_REGISTERED_AF_POINT = 0x50b,
        AF_POINT_DISPLAY_DURING_FOCUS = 0x50c,
        AF_POINT_BRIGHTNESS = 0x50d,
        AF_ASSIST_BEAM_FIRING = 0x50e,
        AF_FLAME_SELECT_METHOD = 0x50f,
        DISPLAY_SUPERIMPOSE = 0x510,
        AF_DURING_LIVE_VIEW_SHOOTING = 0x511,
        SELECT_AF_AREA_SELEC_MODE = 0x512,
        MANUAL_AF_PT_SELECT_PATTERN = 0x513,
        DISPLAY_AF_POINTS_POSITION = 0x514,
        FOCUS_CONFIRMATION_IN_MF = 0x515,
        ORIENTATION_LINKED_AF_POINT = 0x516,
        MULTI_CONTROLLER_WHILE_METER = 0x517,
        ACCELE_DECEL_TRACKING = 0x518,
        AI_SERVO_1ST_IMAGE_PRIORITY = 0x519,
        AI_SERVO_2ND_IMAGE_PRIORITY = 0x51a,
        AF_AREA_SELECTION_METHOD = 0x51b,
        /// <summary>
        /// The 0x6xx run begins at 0x60F and has only four entries.
        /// </summary>
        MIRROR_LOCKUP = 0x60f,
        CONTINUOUS_SHOOTING_SPEED = 0x610,
        LIMIT_CONTINUOUS_COUNT = 0x611,
        RESTRICT_DRIVE_MODES = 0x612,
        SHUTTER_BUTTON_AF_ON_BUTTON = 0x701,
        AF_ON_AE_LOCK_BUTTON_SWITCH = 0x702,
        QUICK_CONTROL_DIAL_IN_METER = 0x703,
        SET_BUTTON_WHEN_SHOOTING = 0x704,
        TV_AV_SETTING_FOR_MANUAL_EXP = 0x705,
        DIAL_DIRECTION_DURING_TV_AV = 0x706,
        AV_SETTING_WITHOUT_LENS = 0x707,
        WB_MEDIA_IMAGE_SIZE_SETTING = 0x708,
        PROTECT_MIC_BUTTON_FUNCTION = 0x709,
        BUTTON_FUNCTION_WHEN_SUB_OFF = 0x70a,
        FUNCTION_BUTTON_SETTING = 0x70b,
        CUSTOM_CONTROLS = 0x70c,
        START_MOVIE_SHOOTING = 0x70d,
        POPUP_BUTTON_SETTING = 0x70e,
        MULTI_FUNCTION_LOCK = 0x70f,
        DOWN_BUTTON_WHEN_SHOOTING = 0x710,
        NON_LENS_RELEASE = 0x711,
        /// <summary>
        /// The 0x8xx run begins at 0x80B and ends at 0x813.
        /// </summary>
        FOCUSING_SCREEN = 0x80b,
        TIMER_LENGTH_FOR_TIMER = 0x80c,
        SHORTENED_RELEASE_TIME_LAG = 0x80d,
        ADD_ASPECT_RATIO_INFORMATION = 0x80e,
        ADD_ORIGINAL_DECISION_DATA = 0x80f,
        LIVE_VIEW_EXPOSURE_SIMULATION = 0x810,
        LCD_DISPLAY_WHEN_POWER_ON = 0x811,
        MEMO_AUDIO_QUALITY = 0x812,
        DEFAULT_ERASE_OPTION = 0x813,
    }
}

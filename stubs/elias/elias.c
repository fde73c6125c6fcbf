/* Stand-in for the native elias music library: only the elias_track_* functions that
 * src/Elias/Track.cs imports. It plays no sound. Each track keeps its settings, keys and source
 * file names, and each call returns a status number of Elias.ErrorCode (0 for Ok), refusing what
 * Track.cs's comments give as out of range. Built by src/GameScripts.csproj into libelias.so. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum { OK, INVALID_HANDLE, OUT_OF_RANGE, WRONG_TRACK_TYPE, UNKNOWN_KEY, UNKNOWN_SOURCE,
       BUFFER_TOO_SMALL, OUT_OF_MEMORY };
enum { AUDIO_LOOP, AUDIO_STINGER };
#define MAX_BEAT_POINTS 16

typedef struct {
    int key, source;
    char *filename;
} source_file;

typedef struct {
    int type;
    uint32_t reverb_size, reverb_damping, reverb_mix, fade_in_minimum, fade_in_maximum,
        crossfade_minimum, crossfade_maximum, fade_out_minimum, fade_out_maximum,
        stinger_pickup_beats;
    int agility, agility_strict, stinger_progression, volume;
    uint32_t beat_points[MAX_BEAT_POINTS], beat_point_count;
    int *keys; /* of the triggers and stingers added */
    size_t key_count;
    source_file *sources;
    size_t source_count;
} track;

static int create(track **out, int type)
{
    track *t = calloc(1, sizeof *t);
    if (!t) return OUT_OF_MEMORY;
    t->type = type;
    t->volume = 100;
    *out = t;
    return OK;
}

int elias_track_create_audio_loop_track(track **out) { return create(out, AUDIO_LOOP); }
int elias_track_create_audio_stinger_track(track **out) { return create(out, AUDIO_STINGER); }

static int add_key(track *t, int key)
{
    if (!t) return INVALID_HANDLE;
    int *keys = realloc(t->keys, (t->key_count + 1) * sizeof *keys);
    if (!keys) return OUT_OF_MEMORY;
    keys[t->key_count++] = key;
    t->keys = keys;
    return OK;
}

int elias_track_add_trigger(track *t, int key, int trigger, uint32_t length_in_samples)
{
    return add_key(t, key);
}

int elias_track_add_dummy_trigger(track *t, int key, int trigger)
{
    if (t && t->type != AUDIO_LOOP) return WRONG_TRACK_TYPE;
    return add_key(t, key);
}

int elias_track_add_stinger(track *t, int key, int stinger, uint32_t length_in_samples)
{
    return add_key(t, key);
}

static source_file *find_source(track *t, int key, int source)
{
    for (size_t i = 0; i < t->source_count; i++)
        if (t->sources[i].key == key && t->sources[i].source == source) return &t->sources[i];
    return NULL;
}

int elias_track_set_source_filename(track *t, int key, int source, const char *filename)
{
    if (!t) return INVALID_HANDLE;
    size_t i = 0;
    while (i < t->key_count && t->keys[i] != key) i++;
    if (i == t->key_count) return UNKNOWN_KEY;
    char *copy = strdup(filename);
    if (!copy) return OUT_OF_MEMORY;
    source_file *entry = find_source(t, key, source);
    if (!entry) {
        source_file *sources = realloc(t->sources, (t->source_count + 1) * sizeof *sources);
        if (!sources) { free(copy); return OUT_OF_MEMORY; }
        t->sources = sources;
        entry = &sources[t->source_count++];
        *entry = (source_file){ key, source, NULL };
    }
    free(entry->filename);
    entry->filename = copy;
    return OK;
}

/* A null buffer asks for the count, the terminating NUL included; a second call fills it. */
int elias_track_get_source_filename(track *t, int key, int source, char *filename, uint32_t *count)
{
    if (!t) return INVALID_HANDLE;
    source_file *entry = find_source(t, key, source);
    if (!entry) return UNKNOWN_SOURCE;
    uint32_t needed = (uint32_t)strlen(entry->filename) + 1;
    if (filename) {
        if (*count < needed) return BUFFER_TOO_SMALL;
        memcpy(filename, entry->filename, needed);
    }
    *count = needed;
    return OK;
}

/* Removes the triggers and stingers; the sources stay. */
int elias_track_clear(track *t)
{
    if (!t) return INVALID_HANDLE;
    free(t->keys);
    t->keys = NULL;
    t->key_count = 0;
    return OK;
}

#define SETTING(name, type, low, high)                                \
    int elias_track_set_##name(track *t, type value)                  \
    {                                                                 \
        if (!t) return INVALID_HANDLE;                                \
        if ((int64_t)value < low || (int64_t)value > high) return OUT_OF_RANGE; \
        t->name = value;                                              \
        return OK;                                                    \
    }                                                                 \
    int elias_track_get_##name(track *t, type *value)                 \
    {                                                                 \
        if (!t) return INVALID_HANDLE;                                \
        *value = t->name;                                             \
        return OK;                                                    \
    }

SETTING(reverb_size, uint32_t, 0, 100)
SETTING(reverb_damping, uint32_t, 0, 100)
SETTING(reverb_mix, uint32_t, 0, 100)
SETTING(fade_in_minimum, uint32_t, 0, 100)
SETTING(fade_in_maximum, uint32_t, 0, 100)
SETTING(crossfade_minimum, uint32_t, 0, 100)
SETTING(crossfade_maximum, uint32_t, 0, 100)
SETTING(fade_out_minimum, uint32_t, 0, 100)
SETTING(fade_out_maximum, uint32_t, 0, 100)
SETTING(agility, int, 0, 100)
SETTING(agility_strict, int, 0, 1)
SETTING(stinger_progression, int, 0, 2)
SETTING(stinger_pickup_beats, uint32_t, 0, 64)
SETTING(volume, int, 0, 100)

int elias_track_set_agility_beat_points(track *t, const uint32_t *beat_points, uint32_t count)
{
    if (!t) return INVALID_HANDLE;
    if (count > MAX_BEAT_POINTS) return OUT_OF_RANGE;
    for (uint32_t i = 0; i < count; i++)
        if (beat_points[i] > 64) return OUT_OF_RANGE;
    memcpy(t->beat_points, beat_points, count * sizeof *beat_points);
    t->beat_point_count = count;
    return OK;
}

/* A null array asks for the count; a second call fills it. */
int elias_track_get_agility_beat_points(track *t, uint32_t *beat_points, uint32_t *count)
{
    if (!t) return INVALID_HANDLE;
    if (beat_points) {
        if (*count < t->beat_point_count) return BUFFER_TOO_SMALL;
        memcpy(beat_points, t->beat_points, t->beat_point_count * sizeof *beat_points);
    }
    *count = t->beat_point_count;
    return OK;
}

int elias_track_get_type(track *t, int *type)
{
    if (!t) return INVALID_HANDLE;
    *type = t->type;
    return OK;
}

int elias_track_destroy(track *t)
{
    if (!t) return INVALID_HANDLE;
    for (size_t i = 0; i < t->source_count; i++) free(t->sources[i].filename);
    free(t->sources);
    free(t->keys);
    free(t);
    return OK;
}

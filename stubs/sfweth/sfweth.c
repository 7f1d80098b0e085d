/*
 * Stand-in for the vendor's native filter-wheel library sfweth.dll, which is not to be had here.
 * It simulates the wheels listed in the text file that the environment variable SFWETH_WHEELS
 * names, one a line ('#' starts a comment line):
 *     id|answers|description|name,colour,offset;name,colour,offset;...
 * answers is 1 for a wheel that reports connected once initialised, 0 for one that never does.
 * Only the functions and parameter indexes that the driver calls are here.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_WHEELS 32
#define MAX_FILTERS 32
#define MAX_HANDLES 64
#define TEXT 256

typedef struct {
	char name[TEXT];
	uint32_t colour;
	int32_t offset;
} filter_t;

typedef struct {
	uint32_t id;
	int answers;
	char description[TEXT];
	uint32_t count;
	filter_t filters[MAX_FILTERS];
} wheel_t;

typedef struct {
	int used;
	int initialized;
	wheel_t wheel;
} handle_t;

static handle_t handles[MAX_HANDLES];

static void copy_text(char *to, const char *from, size_t length, size_t size)
{
	if (length >= size)
		length = size - 1;
	memcpy(to, from, length);
	to[length] = 0;
}

/* Parses one line of the wheels file; 0 for a comment, a blank or a malformed line. */
static int parse_wheel(char *line, wheel_t *w)
{
	char *field[4], *p = line, *end;
	int i;
	line[strcspn(line, "\r\n")] = 0;
	if (line[0] == '#' || line[0] == 0)
		return 0;
	for (i = 0; i < 4; i++) {
		field[i] = p;
		p = strchr(p, '|');
		if (p)
			*p++ = 0;
		else if (i < 3)
			return 0;
	}
	memset(w, 0, sizeof(*w));
	w->id = (uint32_t)strtoul(field[0], NULL, 10);
	w->answers = atoi(field[1]);
	copy_text(w->description, field[2], strlen(field[2]), TEXT);
	for (p = field[3]; *p && w->count < MAX_FILTERS; p = *end ? end + 1 : end) {
		filter_t *f = &w->filters[w->count++];
		char *comma = strchr(p, ',');
		end = p + strcspn(p, ";");
		if (!comma || comma > end)
			comma = end;
		copy_text(f->name, p, (size_t)(comma - p), TEXT);
		if (comma < end) {
			f->colour = (uint32_t)strtoul(comma + 1, &comma, 10);
			if (*comma == ',')
				f->offset = (int32_t)strtol(comma + 1, NULL, 10);
		}
	}
	return 1;
}

/* Reads the wheels file afresh; returns how many wheels it lists. */
static int load_wheels(wheel_t *wheels)
{
	const char *path = getenv("SFWETH_WHEELS");
	char line[4096];
	int n = 0;
	FILE *file = path ? fopen(path, "r") : NULL;
	if (!file)
		return 0;
	while (n < MAX_WHEELS && fgets(line, sizeof(line), file))
		n += parse_wheel(line, &wheels[n]);
	fclose(file);
	return n;
}

/* Handles are slot index + 1, so never 0 nor 0xFFFFFFFF. */
static handle_t *find_handle(uint32_t h)
{
	if (h == 0 || h > MAX_HANDLES || !handles[h - 1].used)
		return NULL;
	return &handles[h - 1];
}

void filtersEnumerate(void (*callback)(uint32_t))
{
	wheel_t wheels[MAX_WHEELS];
	int i, n = load_wheels(wheels);
	for (i = 0; i < n; i++)
		callback(wheels[i].id);
}

unsigned char filtersConfigure(uint32_t id)
{
	(void)id;
	return 1;
}

uint32_t filtersCreate(uint32_t id)
{
	wheel_t wheels[MAX_WHEELS];
	int i, j, n = load_wheels(wheels);
	for (i = 0; i < n; i++) {
		if (wheels[i].id != id)
			continue;
		for (j = 0; j < MAX_HANDLES; j++) {
			if (!handles[j].used) {
				memset(&handles[j], 0, sizeof(handles[j]));
				handles[j].used = 1;
				handles[j].wheel = wheels[i];
				return (uint32_t)j + 1;
			}
		}
	}
	return 0xFFFFFFFF;
}

void filtersInitialize(uint32_t h)
{
	handle_t *handle = find_handle(h);
	if (handle)
		handle->initialized = 1;
}

void filtersUnInitialize(uint32_t h)
{
	handle_t *handle = find_handle(h);
	if (handle)
		handle->initialized = 0;
}

void filtersRelease(uint32_t h)
{
	handle_t *handle = find_handle(h);
	if (handle)
		handle->used = 0;
}

/* Index 0: connected. */
unsigned char filtersGetBoolean(uint32_t h, uint32_t index, unsigned char *value)
{
	handle_t *handle = find_handle(h);
	if (!handle || index != 0)
		return 0;
	*value = handle->initialized && handle->wheel.answers;
	return 1;
}

/* Index 5: the filter count. */
unsigned char filtersGetInteger(uint32_t h, uint32_t index, uint32_t *value)
{
	handle_t *handle = find_handle(h);
	if (!handle || index != 5)
		return 0;
	*value = handle->wheel.count;
	return 1;
}

/* Index 0: the wheel's description, at most max characters and the terminator. */
unsigned char filtersGetString(uint32_t h, uint32_t index, int32_t max, char *buffer)
{
	handle_t *handle = find_handle(h);
	if (!handle || index != 0 || max < 0)
		return 0;
	copy_text(buffer, handle->wheel.description, strlen(handle->wheel.description), (size_t)max + 1);
	return 1;
}

unsigned char filtersEnumerateFilters(uint32_t h, uint32_t index, int32_t max, char *buffer, uint32_t *colour, int32_t *offset)
{
	handle_t *handle = find_handle(h);
	if (!handle || index >= handle->wheel.count || max < 0)
		return 0;
	copy_text(buffer, handle->wheel.filters[index].name, strlen(handle->wheel.filters[index].name), (size_t)max + 1);
	*colour = handle->wheel.filters[index].colour;
	*offset = handle->wheel.filters[index].offset;
	return 1;
}

unsigned char filtersSetFilter(uint32_t h, uint32_t index)
{
	handle_t *handle = find_handle(h);
	if (!handle || index >= handle->wheel.count)
		return 0;
	fprintf(stderr, "sfweth: wheel %u moves to filter %u (%s)\n", handle->wheel.id, index, handle->wheel.filters[index].name);
	return 1;
}

unsigned char filtersReinitFilterWheel(uint32_t h)
{
	handle_t *handle = find_handle(h);
	if (!handle)
		return 0;
	fprintf(stderr, "sfweth: wheel %u re-initialised, back at filter 0\n", handle->wheel.id);
	return 1;
}

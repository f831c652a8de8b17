/*
 * Stand-in for the native "bsp" library that src/BSPatch.cs imports.
 * Patch, PatchUnmanaged and GetNewFileSize apply a bsdiff 4.x patch file ("BSDIFF40" header, then
 * bzip2 control, diff and extra blocks); getFreeSize reports the free space of a path's disk.
 * Encrypt and Decrypt leave the bytes as they are: the game's own cipher is not rebuilt.
 */
#include <stdio.h>
#include <string.h>
#include <sys/types.h>
#include <sys/statvfs.h>
#include <bzlib.h>

static long long offtin(const unsigned char *buf)
{
	long long y = buf[7] & 0x7F;
	int i;
	for (i = 6; i >= 0; i--)
		y = y * 256 + buf[i];
	return (buf[7] & 0x80) ? -y : y;
}

static int readHeader(FILE *f, long long *ctrllen, long long *difflen, long long *newsize)
{
	unsigned char header[32];
	if (fread(header, 1, 32, f) != 32 || memcmp(header, "BSDIFF40", 8) != 0)
		return -1;
	*ctrllen = offtin(header + 8);
	*difflen = offtin(header + 16);
	*newsize = offtin(header + 24);
	return (*ctrllen < 0 || *difflen < 0 || *newsize < 0) ? -1 : 0;
}

int GetNewFileSize(const char *patchfile)
{
	long long ctrllen, difflen, newsize;
	FILE *f = fopen(patchfile, "rb");
	int ret;
	if (f == NULL)
		return -1;
	ret = readHeader(f, &ctrllen, &difflen, &newsize);
	fclose(f);
	return (ret != 0 || newsize > 0x7FFFFFFF) ? -1 : (int)newsize;
}

/* Opens the bzip2 block that starts at offset of the patch file. */
static BZFILE *openBlock(const char *patchfile, long long offset, FILE **f)
{
	int bzerr;
	BZFILE *bz;
	*f = fopen(patchfile, "rb");
	if (*f == NULL)
		return NULL;
	if (fseeko(*f, (off_t)offset, SEEK_SET) != 0)
		return NULL;
	bz = BZ2_bzReadOpen(&bzerr, *f, 0, 0, NULL, 0);
	return bzerr == BZ_OK ? bz : NULL;
}

static int readAll(BZFILE *bz, unsigned char *buf, int len)
{
	int bzerr, n;
	if (len == 0)
		return 0;
	n = BZ2_bzRead(&bzerr, bz, buf, len);
	return (n == len && (bzerr == BZ_OK || bzerr == BZ_STREAM_END)) ? 0 : -1;
}

int PatchUnmanaged(unsigned char *oldfile, int oldsz, unsigned char *newfile, int newsz, const char *patchfile)
{
	long long ctrllen, difflen, newsize, ctrl[3], oldpos = 0, newpos = 0, i;
	unsigned char buf[8];
	FILE *f, *cf = NULL, *df = NULL, *ef = NULL;
	BZFILE *cbz, *dbz, *ebz;
	int bzerr, ret = -1, k;

	f = fopen(patchfile, "rb");
	if (f == NULL)
		return -1;
	k = readHeader(f, &ctrllen, &difflen, &newsize);
	fclose(f);
	if (k != 0 || newsize != newsz)
		return -1;

	cbz = openBlock(patchfile, 32, &cf);
	dbz = openBlock(patchfile, 32 + ctrllen, &df);
	ebz = openBlock(patchfile, 32 + ctrllen + difflen, &ef);
	if (cbz == NULL || dbz == NULL || ebz == NULL)
		goto done;

	while (newpos < newsize) {
		for (k = 0; k < 3; k++) {
			if (readAll(cbz, buf, 8) != 0)
				goto done;
			ctrl[k] = offtin(buf);
		}
		if (ctrl[0] < 0 || ctrl[1] < 0 || newpos + ctrl[0] > newsize)
			goto done;
		if (readAll(dbz, newfile + newpos, (int)ctrl[0]) != 0)
			goto done;
		for (i = 0; i < ctrl[0]; i++)
			if (oldpos + i >= 0 && oldpos + i < oldsz)
				newfile[newpos + i] += oldfile[oldpos + i];
		newpos += ctrl[0];
		oldpos += ctrl[0];
		if (newpos + ctrl[1] > newsize)
			goto done;
		if (readAll(ebz, newfile + newpos, (int)ctrl[1]) != 0)
			goto done;
		newpos += ctrl[1];
		oldpos += ctrl[2];
	}
	ret = 0;

done:
	if (cbz) BZ2_bzReadClose(&bzerr, cbz);
	if (dbz) BZ2_bzReadClose(&bzerr, dbz);
	if (ebz) BZ2_bzReadClose(&bzerr, ebz);
	if (cf) fclose(cf);
	if (df) fclose(df);
	if (ef) fclose(ef);
	return ret;
}

int Patch(unsigned char *oldfile, int oldsz, unsigned char *newfile, int newsz, const char *patchfile)
{
	return PatchUnmanaged(oldfile, oldsz, newfile, newsz, patchfile);
}

void Encrypt(unsigned char *data, int offset, int count)
{
}

void Decrypt(unsigned char *data, int offset, int count)
{
}

long long getFreeSize(const char *path)
{
	struct statvfs st;
	if (statvfs(path, &st) != 0)
		return -1;
	return (long long)st.f_bavail * (long long)st.f_frsize;
}

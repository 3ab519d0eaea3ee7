/*
 * Replacement for Zip.dll, the native archive library that the Packager calls by DllImport
 * (Util in Packager/src/PackagerMain.cs). Built as libZip.so on minizip, with only the six
 * calls that Package.generateXLX makes. One archive is open at a time: mode 2 writes a new
 * archive, mode 1 reads one.
 */
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <sys/stat.h>
#include <minizip/zip.h>
#include <minizip/unzip.h>

static zipFile writer;
static unzFile reader;

/* Mode 2 creates (or replaces) the archive for AddFile; mode 1 opens it for the walk. */
int OpenArchive(const char *filename, int mode)
{
	if (mode == 2) {
		writer = zipOpen(filename, APPEND_STATUS_CREATE);
		return writer != NULL;
	}
	reader = unzOpen(filename);
	return reader != NULL;
}

/* Adds the file's bytes, deflated, under nameInArchive, dated with the file's time. */
int AddFile(const char *filename, const char *nameInArchive)
{
	char buffer[8192];
	size_t count;
	int ok;
	struct stat status;
	struct tm *local;
	zip_fileinfo info;
	FILE *file = fopen(filename, "rb");

	if (file == NULL || writer == NULL) {
		if (file != NULL)
			fclose(file);
		return 0;
	}
	memset(&info, 0, sizeof info);
	if (stat(filename, &status) == 0 && (local = localtime(&status.st_mtime)) != NULL) {
		info.tmz_date.tm_sec = local->tm_sec;
		info.tmz_date.tm_min = local->tm_min;
		info.tmz_date.tm_hour = local->tm_hour;
		info.tmz_date.tm_mday = local->tm_mday;
		info.tmz_date.tm_mon = local->tm_mon;
		info.tmz_date.tm_year = local->tm_year + 1900;
	}
	ok = zipOpenNewFileInZip(writer, nameInArchive, &info, NULL, 0, NULL, 0, NULL,
		Z_DEFLATED, Z_DEFAULT_COMPRESSION) == ZIP_OK;
	while (ok && (count = fread(buffer, 1, sizeof buffer, file)) > 0)
		ok = zipWriteInFileInZip(writer, buffer, (unsigned) count) == ZIP_OK;
	fclose(file);
	return zipCloseFileInZip(writer) == ZIP_OK && ok;
}

void CloseArchive(int mode)
{
	if (mode == 2 && writer != NULL) {
		zipClose(writer, NULL);
		writer = NULL;
	} else if (mode == 1 && reader != NULL) {
		unzClose(reader);
		reader = NULL;
	}
}

/* These return 0 while there is an entry, as generateXLX expects. */
int GoToFirstFile(void)
{
	return reader == NULL ? -1 : unzGoToFirstFile(reader);
}

int GoToNextFile(void)
{
	return reader == NULL ? -1 : unzGoToNextFile(reader);
}

int GetCurrentFileCRC(unsigned long long *crc32)
{
	unz_file_info info;
	int result;

	if (reader == NULL)
		return -1;
	result = unzGetCurrentFileInfo(reader, &info, NULL, 0, NULL, 0, NULL, 0);
	if (result == UNZ_OK)
		*crc32 = info.crc;
	return result;
}

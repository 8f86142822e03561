/* Stand-in of the native download library "xcurl" that src/XCurl.cs imports: the five functions
 * (CreateDownloadTask, AddHttpHeader, StartDownloadTask, CancelDownloadTask, GetTask) over libcurl,
 * one download thread per task.
 *
 * GetTask hands out a pointer to a struct laid out as XCurl.DownloadTask; the thread updates it and
 * the caller (XCurlDownloader.UpdateDownloadState) polls a copy once a frame:
 *   taskId     never 0 (0 means "no task" to SandyLoaderPKGCURL)
 *   started    1 while a transfer attempt runs; 0 while it waits to retry after an error
 *   cancelled  0; 1 once asked to cancel; 2 once the thread has stopped (the only value the
 *              caller acts on)
 *   finished   1 once the whole body is in outPath (the caller then renames it)
 *   currSize   bytes in outPath so far, counting a resumed part
 *   totalSize  expected size of the whole file (resumed part + Content-Length), 0 while unknown
 *   curlCode   CURLcode of the last failed attempt, 0 while an attempt runs or after success
 *   httpCode   HTTP status of the last response
 * An attempt that fails is retried after 1 s ("Will auto retry after 1s..." in SandyLoaderPKGCURL)
 * until it succeeds or the task is cancelled. A file already at outPath (a ".tmp" left by an earlier
 * attempt or run) is resumed with a Range request; a server that answers 200 instead of 206 gets the
 * file rewritten from the start, and a 416 starts it again from 0. timeout (seconds) bounds the
 * connect and a stalled transfer, not the whole download. postData, when not empty, makes it a POST.
 * The environment variable XCURL_CAINFO may name a PEM file of certificates to trust for HTTPS.
 */
#include <curl/curl.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>

typedef struct {            /* XCurl.DownloadTask, field for field */
    unsigned int taskId;
    int started;
    int cancelled;
    int finished;
    int currSize;
    int totalSize;
    int curlCode;
    int httpCode;
} DownloadTask;

typedef struct Task {
    DownloadTask pub;
    char *url, *postData, *outPath;
    int timeout;
    struct curl_slist *headers;
    int running;            /* a thread was started */
    int done;               /* that thread has ended */
    CURL *curl;
    FILE *fp;
    long long base;         /* bytes kept from before this attempt */
    long long written;      /* bytes written in this attempt */
    struct Task *next;
} Task;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static Task *tasks;
static unsigned int lastId;

#define SET(field, v) __atomic_store_n(&(field), (v), __ATOMIC_SEQ_CST)
#define GET(field) __atomic_load_n(&(field), __ATOMIC_SEQ_CST)

static void global_init(void) { curl_global_init(CURL_GLOBAL_ALL); }

static char *dup_or_empty(const char *s) { return strdup(s ? s : ""); }

static Task *find(unsigned int id)
{
    Task *t;
    for (t = tasks; t; t = t->next)
        if (t->pub.taskId == id) return t;
    return NULL;
}

static size_t on_write(char *data, size_t size, size_t n, void *ud)
{
    Task *t = ud;
    size_t len = size * n;
    if (GET(t->pub.cancelled)) return 0;
    if (!t->fp) {
        long code = 0;
        curl_off_t length = -1;
        curl_easy_getinfo(t->curl, CURLINFO_RESPONSE_CODE, &code);
        curl_easy_getinfo(t->curl, CURLINFO_CONTENT_LENGTH_DOWNLOAD_T, &length);
        if (code != 206) t->base = 0;          /* the server sent the whole file */
        t->fp = fopen(t->outPath, t->base > 0 ? "ab" : "wb");
        if (!t->fp) return 0;
        SET(t->pub.httpCode, (int)code);
        SET(t->pub.totalSize, length >= 0 ? (int)(t->base + length) : 0);
    }
    if (fwrite(data, 1, len, t->fp) != len) return 0;
    t->written += len;
    SET(t->pub.currSize, (int)(t->base + t->written));
    return len;
}

static int on_progress(void *ud, curl_off_t dltotal, curl_off_t dlnow, curl_off_t ultotal, curl_off_t ulnow)
{
    Task *t = ud;
    return GET(t->pub.cancelled) ? 1 : 0;
}

/* One attempt; returns the CURLcode and leaves the HTTP status in httpCode. */
static CURLcode attempt(Task *t, long *httpCode)
{
    struct stat st;
    char range[32];
    const char *ca = getenv("XCURL_CAINFO");
    CURLcode rc;
    CURL *c = curl_easy_init();
    if (!c) return CURLE_FAILED_INIT;
    t->curl = c;
    t->fp = NULL;
    t->written = 0;
    t->base = stat(t->outPath, &st) == 0 ? (long long)st.st_size : 0;
    SET(t->pub.currSize, (int)t->base);
    curl_easy_setopt(c, CURLOPT_URL, t->url);
    curl_easy_setopt(c, CURLOPT_NOSIGNAL, 1L);
    curl_easy_setopt(c, CURLOPT_FOLLOWLOCATION, 1L);
    curl_easy_setopt(c, CURLOPT_FAILONERROR, 1L);
    curl_easy_setopt(c, CURLOPT_WRITEFUNCTION, on_write);
    curl_easy_setopt(c, CURLOPT_WRITEDATA, t);
    curl_easy_setopt(c, CURLOPT_NOPROGRESS, 0L);
    curl_easy_setopt(c, CURLOPT_XFERINFOFUNCTION, on_progress);
    curl_easy_setopt(c, CURLOPT_XFERINFODATA, t);
    if (t->headers) curl_easy_setopt(c, CURLOPT_HTTPHEADER, t->headers);
    if (t->postData[0]) curl_easy_setopt(c, CURLOPT_POSTFIELDS, t->postData);
    if (t->timeout > 0) {
        curl_easy_setopt(c, CURLOPT_CONNECTTIMEOUT, (long)t->timeout);
        curl_easy_setopt(c, CURLOPT_LOW_SPEED_LIMIT, 1L);
        curl_easy_setopt(c, CURLOPT_LOW_SPEED_TIME, (long)t->timeout);
    }
    if (ca && ca[0]) curl_easy_setopt(c, CURLOPT_CAINFO, ca);
    if (t->base > 0) {
        snprintf(range, sizeof range, "%lld-", t->base);
        curl_easy_setopt(c, CURLOPT_RANGE, range);
    }
    rc = curl_easy_perform(c);
    *httpCode = 0;
    curl_easy_getinfo(c, CURLINFO_RESPONSE_CODE, httpCode);
    if (t->fp) {
        if (fclose(t->fp) != 0 && rc == CURLE_OK) rc = CURLE_WRITE_ERROR;
        t->fp = NULL;
    } else if (rc == CURLE_OK) {                 /* an empty body still makes the file */
        FILE *f = fopen(t->outPath, (t->base > 0 && *httpCode == 206) ? "ab" : "wb");
        if (f) fclose(f); else rc = CURLE_WRITE_ERROR;
        if (!(t->base > 0 && *httpCode == 206)) t->base = 0;
    }
    t->curl = NULL;
    curl_easy_cleanup(c);
    return rc;
}

static void *run(void *arg)
{
    Task *t = arg;
    int i;
    while (!GET(t->pub.cancelled)) {
        long httpCode;
        CURLcode rc;
        SET(t->pub.curlCode, 0);
        SET(t->pub.started, 1);
        rc = attempt(t, &httpCode);
        SET(t->pub.httpCode, (int)httpCode);
        if (GET(t->pub.cancelled)) break;
        if (rc == CURLE_OK) {
            int size = (int)(t->base + t->written);
            SET(t->pub.currSize, size);
            if (GET(t->pub.totalSize) <= 0) SET(t->pub.totalSize, size);
            SET(t->pub.finished, 1);
            break;
        }
        if (httpCode == 416 && t->base > 0) {    /* the kept part does not fit: start again */
            if (truncate(t->outPath, 0) != 0) t->base = 0;
            continue;
        }
        SET(t->pub.started, 0);
        SET(t->pub.curlCode, (int)rc);
        for (i = 0; i < 20 && !GET(t->pub.cancelled); i++) usleep(50000);
    }
    pthread_mutex_lock(&lock);
    t->done = 1;
    if (t->pub.cancelled) SET(t->pub.cancelled, 2);
    free(t->url); free(t->postData); free(t->outPath);
    t->url = t->postData = t->outPath = NULL;
    curl_slist_free_all(t->headers);
    t->headers = NULL;
    pthread_mutex_unlock(&lock);
    return NULL;
}

unsigned int CreateDownloadTask(const char *url, const char *postData, int timeout, const char *outPath)
{
    Task *t;
    pthread_once(&once, global_init);
    t = calloc(1, sizeof *t);
    if (!t) return 0;
    t->url = dup_or_empty(url);
    t->postData = dup_or_empty(postData);
    t->outPath = dup_or_empty(outPath);
    t->timeout = timeout;
    pthread_mutex_lock(&lock);
    if (++lastId == 0) ++lastId;
    t->pub.taskId = lastId;
    t->next = tasks;
    tasks = t;
    pthread_mutex_unlock(&lock);
    return t->pub.taskId;
}

void AddHttpHeader(unsigned int taskId, const char *header)
{
    Task *t;
    pthread_mutex_lock(&lock);
    t = find(taskId);
    if (t && !t->running && header) {
        struct curl_slist *l = curl_slist_append(t->headers, header);
        if (l) t->headers = l;
    }
    pthread_mutex_unlock(&lock);
}

void StartDownloadTask(unsigned int taskId)
{
    Task *t;
    pthread_t th;
    pthread_mutex_lock(&lock);
    t = find(taskId);
    if (t && !t->running && !t->pub.cancelled) {
        t->running = 1;
        if (pthread_create(&th, NULL, run, t) == 0) {
            pthread_detach(th);
        } else {
            t->done = 1;
            SET(t->pub.curlCode, CURLE_FAILED_INIT);
        }
    }
    pthread_mutex_unlock(&lock);
}

void CancelDownloadTask(unsigned int taskId)
{
    Task *t;
    pthread_mutex_lock(&lock);
    t = find(taskId);
    if (t && !t->pub.cancelled && !t->pub.finished)
        SET(t->pub.cancelled, (t->running && !t->done) ? 1 : 2);
    pthread_mutex_unlock(&lock);
}

void *GetTask(unsigned int taskId)
{
    Task *t;
    pthread_mutex_lock(&lock);
    t = find(taskId);
    pthread_mutex_unlock(&lock);
    return t ? &t->pub : NULL;
}

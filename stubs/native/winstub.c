/*
 * Stand-in for the Windows API DLLs (user32, advapi32, kernel32, PowrProf) and for the product's
 * own native cli.dll, as far as the wizard's [DllImport]s call them on its jobs' paths
 * (AddTaskWizard.cs, Logon.cs, PowerOptions.cs, ListViewXP.cs, VistaSecurity.cs). Built by
 * 002_wizard/wizard.csproj into out/libwinstub.so and mapped there by the <dllmap> entries of
 * 002_wizard/app.config (out/wizard.exe.config).
 *
 * The library runs inside the mono process: GetFocus asks Mono's Windows Forms for the focused
 * window through the embedding API, whose symbols the mono executable exports.
 */
#define _GNU_SOURCE
#include <crypt.h>
#include <errno.h>
#include <pwd.h>
#include <shadow.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/image.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;
typedef unsigned char BOOLEAN;

#define ERROR_SUCCESS 0
#define ERROR_LOGON_FAILURE 1326

/* ---- user32 ---------------------------------------------------------------------------- */

static void find_swf(void *data, void *user_data)
{
	MonoAssembly *assembly = (MonoAssembly *)data;
	MonoImage **image = (MonoImage **)user_data;
	if (*image == NULL
	    && strcmp(mono_assembly_name_get_name(mono_assembly_get_name(assembly)),
	              "System.Windows.Forms") == 0)
		*image = mono_assembly_get_image(assembly);
}

/* The handle of the window that has the keyboard focus: System.Windows.Forms.XplatUI.GetFocus(). */
EXPORT void *GetFocus(void)
{
	static MonoMethod *method;
	MonoObject *exc = NULL, *result;

	/* A thread that came from managed code is attached already and keeps its domain. */
	if (mono_domain_get() == NULL)
		mono_thread_attach(mono_get_root_domain());

	if (method == NULL) {
		MonoImage *image = NULL;
		MonoClass *klass;
		mono_assembly_foreach(find_swf, &image);
		if (image == NULL)
			return NULL;
		klass = mono_class_from_name(image, "System.Windows.Forms", "XplatUI");
		if (klass == NULL)
			return NULL;
		method = mono_class_get_method_from_name(klass, "GetFocus", 0);
		if (method == NULL)
			return NULL;
	}

	result = mono_runtime_invoke(method, NULL, NULL, &exc);
	if (exc != NULL || result == NULL)
		return NULL;
	return *(void **)mono_object_unbox(result);
}

/* The list view's extended styles and the button's shield: nothing here answers window messages. */
EXPORT int SendMessage(void *hWnd, int msg, int wParam, void *lParam)
{
	return 0;
}

/* ---- advapi32 / kernel32 --------------------------------------------------------------- */

/* Whether "domain" names this machine: empty, "." or its host name. */
static int local_domain(const char *domain)
{
	char host[256];
	if (domain == NULL || domain[0] == '\0' || strcmp(domain, ".") == 0)
		return 1;
	if (gethostname(host, sizeof host) == 0) {
		host[sizeof host - 1] = '\0';
		char *dot = strchr(host, '.');
		if (dot != NULL)
			*dot = '\0';
		return strcasecmp(domain, host) == 0;
	}
	return 0;
}

/* Checks user and password against this machine's accounts (shadow file, crypt(3)). */
static int check_account(const char *domain, const char *user, const char *password)
{
	const char *hash = NULL, *computed;
	struct spwd *sp;
	struct passwd *pw;
	struct crypt_data data;

	if (user == NULL || user[0] == '\0' || password == NULL || !local_domain(domain))
		return 0;
	pw = getpwnam(user);
	if (pw == NULL)
		return 0;
	sp = getspnam(user);
	hash = sp != NULL ? sp->sp_pwdp : pw->pw_passwd;
	if (hash == NULL)
		return 0;
	if (hash[0] == '\0')
		return password[0] == '\0';
	/* Locked or disabled accounts ("!", "*", "x" without a shadow entry) never match. */
	if (hash[0] == '!' || hash[0] == '*' || strcmp(hash, "x") == 0)
		return 0;
	memset(&data, 0, sizeof data);
	computed = crypt_r(password, hash, &data);
	return computed != NULL && computed[0] != '*' && strcmp(computed, hash) == 0;
}

EXPORT BOOL LogonUser(const char *user, const char *domain, const char *password,
                      int logonType, int logonProvider, void **token)
{
	/* Mono keeps errno as the last error of a SetLastError import. */
	if (!check_account(domain, user, password)) {
		errno = ERROR_LOGON_FAILURE;
		return 0;
	}
	*token = (void *)1;
	errno = ERROR_SUCCESS;
	return 1;
}

/* The process keeps its own identity; the token only proved the credentials. */
EXPORT BOOL ImpersonateLoggedOnUser(void *token) { return token != NULL; }
EXPORT BOOL RevertToSelf(void) { return 1; }
EXPORT BOOL CloseHandle(void *handle) { return 1; }

/* ---- PowrProf -------------------------------------------------------------------------- */

/* Whether /sys/power/state lists one of the given words. */
static int power_state(const char *word1, const char *word2)
{
	char buf[256], *tok, *save;
	size_t n;
	FILE *f = fopen("/sys/power/state", "r");
	if (f == NULL)
		return 0;
	n = fread(buf, 1, sizeof buf - 1, f);
	fclose(f);
	buf[n] = '\0';
	for (tok = strtok_r(buf, " \t\n", &save); tok != NULL; tok = strtok_r(NULL, " \t\n", &save))
		if (strcmp(tok, word1) == 0 || (word2 != NULL && strcmp(tok, word2) == 0))
			return 1;
	return 0;
}

EXPORT BOOLEAN IsPwrSuspendAllowed(void) { return power_state("mem", "standby"); }
EXPORT BOOLEAN IsPwrHibernateAllowed(void) { return power_state("disk", NULL); }

/* ---- cli.dll --------------------------------------------------------------------------- */

/* Nothing says more than its name: the call is recorded in
 * ${TMPDIR:-/tmp}/scheduler-stubs/cli.log. */
EXPORT void RefreshTasksStatus(void)
{
	char dir[4096], path[4200], stamp[32];
	const char *tmp = getenv("TMPDIR");
	time_t now = time(NULL);
	FILE *f;

	snprintf(dir, sizeof dir, "%s/scheduler-stubs", tmp != NULL && tmp[0] ? tmp : "/tmp");
	mkdir(dir, 0777);
	snprintf(path, sizeof path, "%s/cli.log", dir);
	f = fopen(path, "a");
	if (f == NULL)
		return;
	strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
	fprintf(f, "%s pid %d RefreshTasksStatus\n", stamp, (int)getpid());
	fclose(f);
}

EXPORT BOOL SSPLogonUserA(const char *domain, const char *user, const char *password)
{
	return check_account(domain, user, password);
}

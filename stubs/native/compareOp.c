/* Stand-in for the native comparison library compareOp.Dll, which is not available. It does not
   compare scans: it records each call, one line with its arguments, in the file named by the
   COMPAREOP_LOG environment variable (standard output when unset), so a run can see every row. */
#include <stdio.h>
#include <stdlib.h>

int CompareScans(int session1, int session2, int scanReferenceId,
	unsigned char flag1, unsigned char flag2, unsigned char flag3, unsigned char flag4, unsigned char flag5)
{
	const char *name = getenv("COMPAREOP_LOG");
	FILE *log = name ? fopen(name, "a") : stdout;
	if (!log)
		return 0;
	fprintf(log, "CompareScans %d %d %d %d %d %d %d %d\n", session1, session2, scanReferenceId,
		flag1, flag2, flag3, flag4, flag5);
	if (log != stdout)
		fclose(log);
	else
		fflush(log);
	return 1;
}

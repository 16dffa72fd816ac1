/* Stands in for the Google Earth desktop program: a process named googleearth showing one view, which it publishes
   for the EARTHLib stand-in until it is ended: googleearth IMAGE WEST SOUTH EAST NORTH [ALTITUDE_SW [ALTITUDE_NE]] */
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

static char view[4096];

static void quit(int sig) { (void)sig; unlink(view); _exit(0); }

int main(int argc, char **argv)
{
    const char *tmp = getenv("TMPDIR");
    if (argc < 6) { fprintf(stderr, "googleearth IMAGE WEST SOUTH EAST NORTH [ALTITUDE_SW [ALTITUDE_NE]]\n"); return 2; }
    snprintf(view, sizeof view, "%s/googleearth.view", tmp && *tmp ? tmp : "/tmp");
    signal(SIGTERM, quit);
    signal(SIGINT, quit);
    FILE *f = fopen(view, "w");
    if (!f) return 1;
    const char *sw = argc > 6 ? argv[6] : "0", *ne = argc > 7 ? argv[7] : sw;
    fprintf(f, "%d\n%s\n%s %s %s %s\n%s %s\n", (int)getpid(), argv[1], argv[2], argv[3], argv[4], argv[5], sw, ne);
    fclose(f);
    for (;;) pause();
}

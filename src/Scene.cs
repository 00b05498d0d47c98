unsafe partial class Module
{
    //
    // GLUT functions that the Exports block lacks
    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void glutInit(int* pargc, sbyte** argv);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int glutCreateWindow(sbyte* title);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutDisplayFunc(DisplayFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutIdleFunc(DisplayFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutReshapeFunc(ReshapeFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutKeyboardFunc(KeyboardFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutKeyboardUpFunc(KeyboardFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutSpecialFunc(SpecialFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutSpecialUpFunc(SpecialFunc callback);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.InteropServices.DllImport("libglut.so.3.12"), System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void glutMouseFunc(MouseFunc callback);

    public delegate void DisplayFunc();
    public delegate void ReshapeFunc(int w, int h);
    public delegate void KeyboardFunc(byte key, int x, int y);
    public delegate void SpecialFunc(int key, int x, int y);
    public delegate void MouseFunc(int button, int state, int x, int y);

    //
    // Constants
    //

    private const uint GLUT_RGBA = 0;
    private const uint GLUT_DOUBLE = 2;
    private const uint GLUT_DEPTH = 16;
    private const uint GL_LINE_LOOP = 0x0002;
    private const uint GL_QUADS = 0x0007;
    private const uint GL_GREATER = 0x0204;
    private const uint GL_SRC_ALPHA = 0x0302;
    private const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
    private const uint GL_ALPHA_TEST = 0x0BC0;
    private const uint GL_DEPTH_TEST = 0x0B71;
    private const uint GL_BLEND = 0x0BE2;
    private const uint GL_TEXTURE_2D = 0x0DE1;
    private const uint GL_TEXTURE_MAG_FILTER = 0x2800;
    private const uint GL_TEXTURE_MIN_FILTER = 0x2801;
    private const int GL_LINEAR = 0x2601;
    private const uint GL_RGB = 0x1907;
    private const uint GL_DEPTH_BUFFER_BIT = 0x0100;
    private const uint GL_COLOR_BUFFER_BIT = 0x4000;
    private const int TREES = 60;
    /// <summary>
    /// The trees' Gaussian positions are scaled by this, in scene units.
    /// </summary>
    private const float SPREAD = 150;
    private const float TREE_WIDTH = 30;
    private const float TREE_HEIGHT = 50;
    /// <summary>
    /// Half the side of the square ground plane around the origin.
    /// </summary>
    private const float GROUND = 1000;

    //
    // Globals
    //

    public static int width = 640;
    public static int height = 480;
    /// <summary>
    /// Set by reshape to width / height, with a height of 0 taken as 1, so 800 by 0 gives 800
    /// instead of a division by zero.
    /// </summary>
    public static float aspect;
    /// <summary>
    /// The 'z' and 'x' keys change it; a hundred presses either way end between 177 and 179, or
    /// between 1 and 3.
    /// </summary>
    public static float fovy = 45;
    public static float zNear = 1;
    /// <summary>
    /// From the start eye, the far ground corners at (±1000, 0, -1000) lie about 1803 away (√(1000²
    /// + 1500²)), inside zFar.
    /// </summary>
    public static float zFar = 3000;
    public static float eyeX = 0, eyeY = 15, eyeZ = 500;
    /// <summary>
    /// This is a direction, not a point: drawScene adds it to the eye, so the camera always looks
    /// one step ahead of itself.
    /// </summary>
    public static float lookX = 0, lookY = 0, lookZ = -1;
    public static float upX = 0, upY = 1, upZ = 0;
    /// <summary>
    /// 0 walks on the ground; 1, set by the '2' key, follows lookY and flies.
    /// </summary>
    public static int cameraType = 0;
    /// <summary>
    /// Per-frame steps that key presses set and releases zero; display applies them every frame.
    /// </summary>
    public static float walkDelta = 0, pitchDelta = 0, yawDelta = 0, flyDelta = 0;
    /// <summary>
    /// The total heading that yaw takes; yawDelta adds to it once a frame.
    /// </summary>
    public static float heading = 0;
    public static bool wireframe = false;
    public static bool billboard = false;
    /// <summary>
    /// The x and z of each tree, in pairs.
    /// </summary>
    private static float* trees;
    /// <summary>
    /// drawScene never binds a texture, so this one must stay bound after init.
    /// </summary>
    private static uint texture;

    // GLUT keeps only the function pointers, so the delegates stay alive here.
    private static DisplayFunc displayCallback = display;
    private static ReshapeFunc reshapeCallback = reshape;
    private static KeyboardFunc keyboardCallback = keyboard;
    private static KeyboardFunc keyboardUpCallback = keyboardUp;
    private static SpecialFunc specialCallback = special;
    private static SpecialFunc specialUpCallback = specialUp;
    private static MouseFunc mouseCallback = mouse;

    public static int Main()
    {
        init();
        glutMainLoop();
        return 0;
    }

    /// <summary>
    /// Opens the window, sets the scene up once and registers the callbacks. display is also the
    /// idle function, so that a held key keeps the camera moving.
    /// </summary>
    public static unsafe void init()
    {
        // Seeds the tree positions, so they differ from run to run.
        srand((uint)time(null));
        int argc = 0;
        glutInit(&argc, null);
        // The mode must be set before glutCreateWindow. display ends with a buffer swap, and the
        // depth test needs a depth buffer.
        glutInitDisplayMode(GLUT_DOUBLE | GLUT_RGBA | GLUT_DEPTH);
        glutInitWindowPosition(0, 0);
        glutInitWindowSize(width, height);
        fixed (byte* title = "Scene\0"u8)
        {
            // Creates the GL context that every gl call below needs, so this must come first.
            glutCreateWindow((sbyte*)title);
        }

        glClearColor(0.5f, 0.7f, 1.0f, 1.0f);
        glEnable(GL_DEPTH_TEST);
        glEnable(GL_ALPHA_TEST);
        // Texels with alpha of 0.5 or less are dropped and write no depth, so a tree's clear parts
        // don't hide the trees behind it.
        glAlphaFunc(GL_GREATER, 0.5f);
        glEnable(GL_BLEND);
        glBlendFunc(GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA);

        uint name;
        glGenTextures(1, &name);
        texture = name;
        glBindTexture(GL_TEXTURE_2D, texture);
        // Only level 0 is loaded, so the minifying filter must not use mipmaps, or the texture is
        // incomplete.
        glTexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, GL_LINEAR);
        glTexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, GL_LINEAR);
        tgaInfo* info;
        fixed (byte* path = System.Text.Encoding.ASCII.GetBytes(System.AppContext.BaseDirectory + "tree.tga\0"))
        {
            info = tgaLoad((sbyte*)path);
        }
        // tgaLoad returns a record even when it fails (status -1 or -2), so the status is checked
        // before the pixels are read.
        if (info->status == TGA_OK)
        {
            // Only 32-bit images carry the alpha that the alpha test needs. The loader has already
            // swapped blue and red, so the data is in RGB order.
            uint format = info->pixelDepth == 32 ? GL_RGBA : GL_RGB;
            glTexImage2D(GL_TEXTURE_2D, 0, (int)format, info->width, info->height, 0, format, GL_UNSIGNED_BYTE, info->imageData);
        }
        // glTexImage2D has copied the pixels, so the image can be freed at once.
        tgaDestroy(info);

        trees = (float*)malloc(2 * TREES * sizeof(float));
        for (int i = 0; i < 2 * TREES; i += 2)
        {
            // Gaussian gives two deviates of mean 0 and variance 1. Scaled by 150, about two trees
            // in three lie within ±150 of the origin on each axis, far inside the ±1000 ground.
            Gaussian(trees + i, trees + i + 1);
            trees[i] *= SPREAD;
            trees[i + 1] *= SPREAD;
        }

        glutDisplayFunc(displayCallback);
        glutIdleFunc(displayCallback);
        glutReshapeFunc(reshapeCallback);
        glutKeyboardFunc(keyboardCallback);
        glutKeyboardUpFunc(keyboardUpCallback);
        glutSpecialFunc(specialCallback);
        glutSpecialUpFunc(specialUpCallback);
        glutMouseFunc(mouseCallback);
    }

    /// <summary>
    /// The down-arrow press that specialUp undoes: flies down, as ' ' flies up.
    /// </summary>
    public static void special(int key, int x, int y)
    {
        if (key == KEY_DOWN)
        {
            flyDelta = -5;
        }
        // Applies one step at once, so a press moves the camera without waiting for an idle frame;
        // every special key redraws.
        display();
    }

    /// <summary>
    /// Applies the rates that the keys set, then draws and shows the frame.
    /// </summary>
    public static void display()
    {
        walk(walkDelta);
        fly(flyDelta);
        pitch(pitchDelta);
        // yaw takes the total heading, not the step. With a yawDelta of 0.05, two frames make the
        // heading 0.1 and lookX sin 0.1.
        heading += yawDelta;
        yaw(heading);
        drawScene();
        glutSwapBuffers();
    }

    /// <summary>
    /// Draws the ground and the trees from the camera into the back buffer.
    /// </summary>
    public static unsafe void drawScene()
    {
        // Without this reset, each frame's view would stack on the last.
        glLoadIdentity();
        gluLookAt(eyeX, eyeY, eyeZ, eyeX + lookX, eyeY + lookY, eyeZ + lookZ, upX, upY, upZ);
        // The depth buffer must be cleared as well, or the last frame's depths would hide this
        // frame's scene.
        glClear(GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT);
        // Each glBegin below gets exactly four vertices, so one line loop outlines exactly one
        // quad.
        uint mode = wireframe ? GL_LINE_LOOP : GL_QUADS;

        // The ground is a flat colour and sends no texture coordinates.
        glDisable(GL_TEXTURE_2D);
        glColor3f(0.3f, 0.6f, 0.2f);
        glBegin(mode);
        glVertex3f(-GROUND, 0, -GROUND);
        glVertex3f(-GROUND, 0, GROUND);
        glVertex3f(GROUND, 0, GROUND);
        glVertex3f(GROUND, 0, -GROUND);
        glEnd();

        glEnable(GL_TEXTURE_2D);
        // White lets the texture's colours through unchanged.
        glColor3f(1, 1, 1);
        // Allocated once outside the loop, since a stackalloc inside it would take fresh stack for
        // every tree.
        float* toEye = stackalloc float[3];
        for (int i = 0; i < 2 * TREES; i += 2)
        {
            // Each tree's translation and turn must not carry over to the next tree.
            glPushMatrix();
            glTranslatef(trees[i], 0, trees[i + 1]);
            if (billboard)
            {
                // Turns the quad's face, +Z, toward the eye about the Y axis.
                toEye[0] = eyeX - trees[i];
                // A height of zero keeps the turn about the vertical axis only.
                toEye[1] = 0;
                toEye[2] = eyeZ - trees[i + 1];
                normalize(toEye);
                // acos gives 0 to 180 degrees from +Z, and the sign of x picks the side. An eye
                // straight along +X gives (1, 0, 0), which is 90 degrees, and turning +Z by +90
                // about Y lands on +X.
                float angle = acos(toEye[2]) * 180 / (float)System.Math.PI;
                glRotatef(toEye[0] < 0 ? -angle : angle, 0, 1, 0);
            }
            glBegin(mode);
            glTexCoord2f(0, 0);
            // The base at y 0 stands each tree on the ground.
            glVertex3f(-TREE_WIDTH / 2, 0, 0);
            glTexCoord2f(1, 0);
            glVertex3f(TREE_WIDTH / 2, 0, 0);
            glTexCoord2f(1, 1);
            glVertex3f(TREE_WIDTH / 2, TREE_HEIGHT, 0);
            glTexCoord2f(0, 1);
            glVertex3f(-TREE_WIDTH / 2, TREE_HEIGHT, 0);
            glEnd();
            glPopMatrix();
        }
    }
}

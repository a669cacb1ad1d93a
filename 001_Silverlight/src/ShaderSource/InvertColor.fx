// InvertColor: inverts the colour; the input is premultiplied, so each channel is taken from alpha.
sampler2D input : register(s0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    color.rgb = color.a - color.rgb;
    return color;
}
